using System;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace SylaTor
{
	/// <summary>
	/// The calendar: events under their month; picking one stores it in Globals.eventSelected before
	/// its detail opens.
	/// </summary>
	[Activity (Label = "EventsActivity")]
	public class EventsActivity : Activity
	{
		ListView listView;
		List<ItemList> items;

		protected async override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			this.Title = "CALENDAR";
			SetContentView (Resource.Layout.ListViewingLayout);
			listView = FindViewById<ListView> (Resource.Id.ListViewListViewing);
			// Each element is {"event":{…}}, the shape of event_actual.json.
			try {
				var json = JsonValue.Parse (await new GzipWebClient ().DownloadStringTaskAsync (Globals.url + "/events.json"));
				var events = ((JsonArray)json).Select (o => NowActivity.ParseJsonAndLoadEvent ((JsonObject)o));
				items = SeparatorItemList.Sections (events, e => e.month);
			} catch (Exception e) {
				new AlertDialog.Builder (this).SetTitle ("Warning").SetMessage ("The feed could not be loaded: " + e.Message).Show ();
				return;
			}

			listView.Adapter = new EventsAdapter (this, items);
			listView.ItemClick += (sender, e) => {
				// A month's separator opens nothing.
				if (items [e.Position].isSeparator ())
					return;
				Globals.eventSelected = (Event)items [e.Position];
				var intent = new Intent (this, typeof (EventDetailActivity));
				intent.AddFlags (ActivityFlags.NewTask);
				StartActivity (intent);
			};
		}
	}
}
