/*
 * Section header row. Initialize inflates the layout, keeps its title TextView in a field and sets
 * the regular font, and the Title property reads and writes that TextView's text. Every
 * constructor calls Initialize, so Title never meets an unset field.
 */
using System;
using Android;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Android.Views;
using Android.Graphics;

namespace SylaTor
{
    public class SeparatorView : FrameLayout
    {
		TextView title;
		/// <summary>
		/// Incremented by the adapters when this header is reused.
		/// </summary>
		public long VersionID;

		//constructors

		public SeparatorView (Context context) : base (context)
		{
			Initialize ();
		}

		public SeparatorView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Initialize ();
		}

		public SeparatorView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
			Initialize ();
		}

		//getter and setter for Title property
		public String Title {

			get {return title.Text; }
			set {title.Text = value; }
		}

		//Initialize inflates the layout
		void Initialize ()
		{
			var inflater = Context.GetSystemService ("layout_inflater").JavaCast<LayoutInflater> ();
			inflater.Inflate (Resource.Layout.SeparatorView, this, true);

			title = FindViewById<TextView> (Resource.Id.title);
			title.SetTypeface (Globals.TitilliumRegular, TypefaceStyle.Normal);
		}

		public void Reset() {  }
    
	}
}
