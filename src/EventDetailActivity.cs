/*
 * Shows one event's poster and title and builds a vertical menu of links to its sub-screens. The
 * event comes from static state in Globals: the news copy when the starting intent carries an
 * isNews extra, otherwise the plain selection. Each menu entry starts another activity and
 * forwards the same isNews extra, so the next screen reads the same global. The squads entry and
 * the schedule, results and standings entries are added only when the event's counts are positive.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using Android.Views;
using UrlImageViewHelper;

namespace SylaTor
{
	[Activity (Label = "EventDetailActivity")]			
	public class EventDetailActivity : Activity
	{
		private Event _event;
		private bool isNews;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// Only the presence of the extra is tested, not its value.
			if (Intent.GetStringExtra("isNews") != null)
			{
				// The chosen global must already be set when this activity starts, because a null
				// event fails at the title lookup below.
				_event = Globals.eventNewsSelected;
				isNews = true;
			}else{
				_event = Globals.eventSelected;
				isNews = false;
			}

			this.Title = _event.title;
			SetContentView (Resource.Layout.EventDetail);
			ImageView image = FindViewById<ImageView> (Resource.Id.imageUrl);
			// The poster path is concatenated directly onto the base url with no separator added,
			// and the dark drawable is the placeholder.
			image.SetUrlDrawable (Globals.url + _event.poster, Resource.Drawable.dark);
			FindViewById<TextView> (Resource.Id.title).Text = _event.title.ToUpper();
			FindViewById<TextView> (Resource.Id.title).SetTypeface (Globals.TitilliumBlack, TypefaceStyle.Normal);

			var menu = (LinearLayout) FindViewById(Resource.Id.menu);	

			// Entries appear in the order they are added, with EVENT INFO always first and the
			// conditional ones after it.
			MenuView eventMenu = new MenuView(this);
			eventMenu.Title = "EVENT INFO";
			eventMenu.Click += delegate {
				Intent newActivity = new Intent(this, typeof(EventInfoActivity));
				if (isNews)
					newActivity.PutExtra("isNews", "true");
				newActivity.AddFlags(ActivityFlags.NewTask);
				StartActivity(newActivity);
			};
			menu.AddView(eventMenu);

			if (_event.num_squads > 0)
			{
				eventMenu = new MenuView(this);
				eventMenu.Title = "SQUADS";
				eventMenu.Click += delegate {
					Intent newActivity = new Intent(this, typeof(EventSquadsActivity));
					if (isNews)
						newActivity.PutExtra("isNews", "true");
					newActivity.AddFlags(ActivityFlags.NewTask);
					StartActivity(newActivity);
				};
				menu.AddView(eventMenu);
			}

			// For example, num_squads 0 and num_matches 3 give four entries: EVENT INFO, SCHEDULE,
			// RESULTS and STANDINGS.
			if (_event.num_matches > 0)
			{
				eventMenu = new MenuView(this);
				eventMenu.Title = "SCHEDULE";
				eventMenu.Click += delegate {
					Intent newActivity = new Intent(this, typeof(EventScheduleActivity));
					if (isNews)
						newActivity.PutExtra("isNews", "true");
					newActivity.AddFlags(ActivityFlags.NewTask);
					StartActivity(newActivity);
				};
				menu.AddView(eventMenu);

				eventMenu = new MenuView(this);
				eventMenu.Title = "RESULTS";
				eventMenu.Click += delegate {
					Intent newActivity = new Intent(this, typeof(EventResultsActivity));
					if (isNews)
						newActivity.PutExtra("isNews", "true");
					newActivity.AddFlags(ActivityFlags.NewTask);
					StartActivity(newActivity);
				};
				menu.AddView(eventMenu);

				eventMenu = new MenuView(this);
				eventMenu.Title = "STANDINGS";
				eventMenu.Click += delegate {
					Intent newActivity = new Intent(this, typeof(EventStandingsActivity));
					if (isNews)
						newActivity.PutExtra("isNews", "true");
					newActivity.AddFlags(ActivityFlags.NewTask);
					StartActivity(newActivity);
				};
				menu.AddView(eventMenu);
			}
		}
	}
}
