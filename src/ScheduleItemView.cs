/*
 * Shows one scheduled match. The constructors inflate the row layout, giving the time and heat
 * labels the regular font and the teams label the bold one. Assigning match fills in the time
 * uppercased, the heat and a teams line, then asks the shared ImageLoader to load both flags from
 * Globals.url plus each flag path.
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
    public class ScheduleItemView : FrameLayout
    {
		Match item;
		/// <summary>
		/// Incremented by the adapters on reuse; it is a field so Interlocked can take it by ref.
		/// </summary>
		public long VersionID;
    
		//Getter and setter of Item property
		public Match match {
			get { return item; }
			set {
				item = value;
				FindViewById<TextView> (Resource.Id.des).Text = item.time.ToUpper();
				FindViewById<TextView> (Resource.Id.rond).Text = item.heat;
				// For squads A and B this reads A VS B; a null squad adds nothing, since string
				// concatenation treats null as empty.
				FindViewById<TextView> (Resource.Id.matchTeams).Text = item.squad1+" VS "+item.squad2;

				Com.Nostra13.Universalimageloader.Core.ImageLoader il = Com.Nostra13.Universalimageloader.Core.ImageLoader.Instance;
				il.DisplayImage(Globals.url+item.flag1, FindViewById<ImageView>(Resource.Id.bandera1));
				il.DisplayImage(Globals.url+item.flag2, FindViewById<ImageView>(Resource.Id.bandera2));
			}
		}
    
		//constructors
		public ScheduleItemView (Context context) : base (context)
		{
			Initialize ();
		}

		public ScheduleItemView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Initialize ();
		}

		public ScheduleItemView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
			Initialize ();
		}
    
		//Initialize inflates the layout file
		void Initialize ()
		{
			var inflater = Context.GetSystemService ("layout_inflater").JavaCast<LayoutInflater> ();
			inflater.Inflate (Resource.Layout.ScheduleItemView, this, true);
			
			FindViewById<TextView> (Resource.Id.des).SetTypeface (Globals.TitilliumRegular, TypefaceStyle.Normal);
			FindViewById<TextView> (Resource.Id.rond).SetTypeface (Globals.TitilliumRegular, TypefaceStyle.Normal);
			FindViewById<TextView> (Resource.Id.matchTeams).SetTypeface (Globals.TitilliumBold, TypefaceStyle.Normal);
			
		}

		public void Reset() {  }

	}
}
