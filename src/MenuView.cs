/*
 * A tappable menu row: a FrameLayout that inflates the MenuItem layout into itself and exposes the
 * inner text view's text as Title.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace SylaTor
{
	public class MenuView : FrameLayout
	{
		TextView title;

		public MenuView(Context context)
			: base(context)
		{
			this.Initialize();
		}

		public MenuView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			this.Initialize();
		}

		public MenuView(Context context, IAttributeSet attrs, int defStyle)
			: base(context, attrs, defStyle)
		{
			this.Initialize();
		}

		public string Title {
			get { return title.Text; }
			set { title.Text = value; }
		}

		private void Initialize()
		{
			// All three constructors run this, so the title view exists before Title is read or
			// set. Passing true attaches the inflated layout as a child of this view.
			var layoutInflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);
			layoutInflater.Inflate(Resource.Layout.MenuItem, this, true);

			title = FindViewById<TextView>(Resource.Id.text);

			title.SetTypeface (Globals.TitilliumRegular, TypefaceStyle.Normal);
		}
	}
}
