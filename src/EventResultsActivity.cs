using System;
using System.Json;
using Android.App;
using Android.OS;
using Android.Widget;

namespace SylaTor
{
	/// <summary>
	/// The event's results under their day.
	/// </summary>
	[Activity (Label = "EventResultsActivity")]
	public class EventResultsActivity : Activity
	{
		Event _event;

		ListView listView;

		protected async override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			// Same event choice as the schedule screen.
			if (Intent.GetStringExtra ("isActual") != null) {
				_event = Globals.eventActual;
			} else if (Intent.GetStringExtra ("isNews") != null) {
				_event = Globals.eventNewsSelected;
			} else {
				_event = Globals.eventSelected;
			}

			this.Title = "RESULTS";
			SetContentView (Resource.Layout.ListViewingLayout);
			listView = FindViewById<ListView> (Resource.Id.ListViewListViewing);
			// The schedule's match objects, each day in the order it first appears.
			try {
				var json = JsonValue.Parse (await new GzipWebClient ().DownloadStringTaskAsync (Globals.url + "/events/" + _event.id + "/results_app.json"));
				var matches = EventScheduleActivity.ParseJsonAndLoadMatches ((JsonArray)json);
				listView.Adapter = new ResultsAdapter (this, SeparatorItemList.Sections (matches, m => m.day));
			} catch (Exception e) {
				new AlertDialog.Builder (this).SetTitle ("Warning").SetMessage ("The feed could not be loaded: " + e.Message).Show ();
			}
		}
	}
}
