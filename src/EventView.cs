/*
 * Shows one event as a list row. The constructors inflate the row layout into this FrameLayout and
 * set its fonts. Assigning evento then fills the title and date labels and passes the image path,
 * joined to Globals.url, to the shared ImageLoader, which loads it into the icon. Initialize must
 * have run before evento is set, because the setter looks up the inflated children.
 */
using Android;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Android.Views;
using Android.Graphics;

namespace SylaTor
{
    public class EventView : FrameLayout
    {
		Event item;
		/// <summary>
		/// Public field rather than property, so callers can pass it by ref to
		/// Interlocked.Increment.
		/// </summary>
		public long VersionID;
    
		//setter and getter for event property
		public Event evento {
			get { return item; }
			set {
				item = value;
				// A null event throws at the first member access here.
				FindViewById<TextView> (Resource.Id.newsTitle).Text = item.title;
				FindViewById<TextView> (Resource.Id.textDate).Text = item.date_start_end;

				//Load image to the event
				Com.Nostra13.Universalimageloader.Core.ImageLoader il = Com.Nostra13.Universalimageloader.Core.ImageLoader.Instance;
                il.DisplayImage(Globals.url+item.image, FindViewById<ImageView>(Resource.Id.Icon));
			}
		}
    
		//constructors

		public EventView (Context context) : base (context)
		{
			Initialize ();
		}

		public EventView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Initialize ();
		}

		public EventView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
			Initialize ();
		}
    
		//Initialize infaltes the layout xml
		void Initialize ()
		{
			var inflater = Context.GetSystemService ("layout_inflater").JavaCast<LayoutInflater> ();
			inflater.Inflate (Resource.Layout.EventView, this, true);

			// set font to label

			FindViewById<TextView> (Resource.Id.newsTitle).SetTypeface (Globals.TitilliumBold, TypefaceStyle.Normal);
			FindViewById<TextView> (Resource.Id.textDate).SetTypeface (Globals.TitilliumRegular, TypefaceStyle.Normal);
		}

		public void Reset() {  }
	}
}
