/*
 * Renders one match row. The constructors inflate the row layout and set its fonts. Assigning
 * match writes both squad names uppercased and the result text, then asks the shared ImageLoader
 * to load each squad flag from Globals.url plus its path. Each assignment overwrites all three
 * labels and requests both images, which matters because the adapters reuse these views.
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
    public class ResultsItemView : FrameLayout
    {
		Match item;
		/// <summary>
		/// Bumped by the adapters each time this view is reused; it is a field so it can be passed
		/// by ref.
		/// </summary>
		public long VersionID;
    
		//Getter and setter of Item property
		public Match match {
			get { return item; }
			set {
				item = value;
				// A null match, or a null squad1, throws here before any label changes.
				FindViewById<TextView> (Resource.Id.equip1).Text = item.squad1.ToUpper();
				FindViewById<TextView> (Resource.Id.equip2).Text = item.squad2.ToUpper();
				FindViewById<TextView> (Resource.Id.matchResult).Text = item.result;

				Com.Nostra13.Universalimageloader.Core.ImageLoader il = Com.Nostra13.Universalimageloader.Core.ImageLoader.Instance;
				il.DisplayImage(Globals.url+item.flag1, FindViewById<ImageView>(Resource.Id.bandera1));
				il.DisplayImage(Globals.url+item.flag2, FindViewById<ImageView>(Resource.Id.bandera2));
			}
		}
    
		//constructors
		public ResultsItemView (Context context) : base (context)
		{
			Initialize ();
		}

		public ResultsItemView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Initialize ();
		}

		public ResultsItemView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
			Initialize ();
		}
    
		//Initialize inflates the layout file
		void Initialize ()
		{
			var inflater = Context.GetSystemService ("layout_inflater").JavaCast<LayoutInflater> ();
			inflater.Inflate (Resource.Layout.ResultsItemView, this, true);
			
			FindViewById<TextView> (Resource.Id.equip1).SetTypeface (Globals.TitilliumRegular, TypefaceStyle.Normal);
			FindViewById<TextView> (Resource.Id.equip2).SetTypeface (Globals.TitilliumRegular, TypefaceStyle.Normal);
			FindViewById<TextView> (Resource.Id.matchResult).SetTypeface (Globals.TitilliumBold, TypefaceStyle.Normal);
			
		}

		public void Reset() {  }

	}
}
