/*
 * Draws one row of a standings table. When the assigned Statistic has buida set, the row becomes a
 * column header: the first label is empty, the other eight hold abbreviations and the flag is
 * hidden. Otherwise the row shows the team name uppercased, its eight numbers and its flag. Both
 * branches write all nine labels and set the flag's visibility, so a view recycled between header
 * and team rows has every label and the flag state rewritten. The constructors inflate the layout
 * first, which the setter relies on.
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
    public class StandingsItemView : FrameLayout
    {
		Statistic item;
		/// <summary>
		/// Incremented by StandingsAdapter each time the row is reused; it is a field so it can be
		/// passed by ref to Interlocked.
		/// </summary>
		public long VersionID;
    
		//getter / setter
		public Statistic statistic {
			get { return item; }
			set {
				item = value;
				// A null statistic throws here. The header labels line up with the team branch
				// below, column for column.
				if (item.buida) {
					FindViewById<TextView> (Resource.Id.textView1).Text = string.Empty;
					// The two P labels head different columns: this one heads played and
					// textView9's heads points, as the team branch shows.
					FindViewById<TextView> (Resource.Id.textView2).Text = "P";
					FindViewById<TextView> (Resource.Id.textView3).Text = "W";
					FindViewById<TextView> (Resource.Id.textView4).Text = "W+";
					FindViewById<TextView> (Resource.Id.textView5).Text = "L";
					FindViewById<TextView> (Resource.Id.textView6).Text = "GF";
					FindViewById<TextView> (Resource.Id.textView7).Text = "GA";
					FindViewById<TextView> (Resource.Id.textView8).Text = "GD";
					FindViewById<TextView> (Resource.Id.textView9).Text = "P";
					// Only the header row hides the flag; the team branch shows it again, as a
					// header row's view can be reused for a team.
					FindViewById<ImageView> (Resource.Id.statFlag).Visibility=ViewStates.Invisible;
				} else {
					
					// A null team name throws here, after the header check but before any team
					// label is written.
					FindViewById<TextView> (Resource.Id.textView1).Text = item.team.ToUpper();
					FindViewById<TextView> (Resource.Id.textView2).Text = item.played.ToString();
					FindViewById<TextView> (Resource.Id.textView3).Text = item.win.ToString();
					FindViewById<TextView> (Resource.Id.textView4).Text = item.win_plus.ToString();
					FindViewById<TextView> (Resource.Id.textView5).Text = item.loss.ToString();
					FindViewById<TextView> (Resource.Id.textView6).Text = item.goalsF.ToString();
					FindViewById<TextView> (Resource.Id.textView7).Text = item.goalsA.ToString();
					FindViewById<TextView> (Resource.Id.textView8).Text = item.goalsD.ToString();
					FindViewById<TextView> (Resource.Id.textView9).Text = item.points.ToString();

					Com.Nostra13.Universalimageloader.Core.ImageLoader il = Com.Nostra13.Universalimageloader.Core.ImageLoader.Instance;
					// The flag loads asynchronously into this possibly recycled view.
					il.DisplayImage(Globals.url+item.flag, FindViewById<ImageView>(Resource.Id.statFlag));
					// Made visible after the load is queued. The header branch uses Invisible
					// rather than Gone, which keeps the flag's space in the layout.
					FindViewById<ImageView> (Resource.Id.statFlag).Visibility=ViewStates.Visible;
				}
			}


		}
    
		//constructors
		public StandingsItemView (Context context) : base (context)
		{
			Initialize ();
		}

		public StandingsItemView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Initialize ();
		}

		public StandingsItemView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
			Initialize ();
		}
    
		//Initialize inflate the xml
		void Initialize ()
		{
			var inflater = Context.GetSystemService ("layout_inflater").JavaCast<LayoutInflater> ();
			inflater.Inflate (Resource.Layout.StandingsItemView, this, true);
			
			// The team name column is bold and the eight number columns are regular, for header
			// and team rows alike.
			FindViewById<TextView> (Resource.Id.textView1).SetTypeface (Globals.TitilliumBold, TypefaceStyle.Normal);
			FindViewById<TextView> (Resource.Id.textView2).SetTypeface (Globals.TitilliumRegular, TypefaceStyle.Normal);
			FindViewById<TextView> (Resource.Id.textView3).SetTypeface (Globals.TitilliumRegular, TypefaceStyle.Normal);
			FindViewById<TextView> (Resource.Id.textView4).SetTypeface (Globals.TitilliumRegular, TypefaceStyle.Normal);
			FindViewById<TextView> (Resource.Id.textView5).SetTypeface (Globals.TitilliumRegular, TypefaceStyle.Normal);
			FindViewById<TextView> (Resource.Id.textView6).SetTypeface (Globals.TitilliumRegular, TypefaceStyle.Normal);
			FindViewById<TextView> (Resource.Id.textView7).SetTypeface (Globals.TitilliumRegular, TypefaceStyle.Normal);
			FindViewById<TextView> (Resource.Id.textView8).SetTypeface (Globals.TitilliumRegular, TypefaceStyle.Normal);
			FindViewById<TextView> (Resource.Id.textView9).SetTypeface (Globals.TitilliumRegular, TypefaceStyle.Normal);
			
		}

		public void Reset() {  }

	}
}
