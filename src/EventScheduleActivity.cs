using Android.App;

using Android.Widget;
using Android.OS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Json;
using System.IO;
using System.Net;

namespace SylaTor
{
	[Activity (Label = "EventScheduleActivity")]			
	public class EventScheduleActivity : Activity
	{
		Event _event;

		ListView listView;
		List<Match> matches;
		List<ItemList> items;

		protected async override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			// Same event choice as the other screens: "isActual" first, then "isNews", else the
			// selected event.
			if (Intent.GetStringExtra ("isActual") != null) {
				_event = Globals.eventActual;
			} else if (Intent.GetStringExtra ("isNews") != null) {
				_event = Globals.eventNewsSelected;
			} else {
				_event = Globals.eventSelected;
			}

			this.Title = "SCHEDULE";
			SetContentView (Resource.Layout.ListViewingLayout);
			listView = FindViewById<ListView> (Resource.Id.ListViewListViewing);
			try {
				matches = await GetMatches ();
			} catch (Exception e) {
				new AlertDialog.Builder (this).SetTitle ("Warning").SetMessage ("The feed could not be loaded: " + e.Message).Show ();
				return;
			}


			// Each date in the order it first appears, not sorted, as a separator row followed by its
			// matches, so the adapter must handle both item kinds; the raw date strings are compared, so
			// two spellings of one day become separate sections.
			items = SeparatorItemList.Sections (matches, m => m.date);

			listView.Adapter = new ScheduleAdapter(this, items);
		
		}

		async System.Threading.Tasks.Task<List<Match>> GetMatches ()
		{
			var request = (HttpWebRequest)WebRequest.Create (Globals.url + "/events/" + _event.id + "/schedule_app.json");
			request.AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip;
			var response = await request.GetResponseAsync () as HttpWebResponse;
			// Get a stream representation of the HTTP web response:
			var stream = response.GetResponseStream ();
			var reader = new StreamReader (stream);
			JsonValue json;
			// Closed once read, or when the read fails, so the connection goes back to the pool for
			// the next request.
			using (response)
				json = JsonValue.Load (reader);

			return ParseJsonAndLoadMatches ((JsonArray)json);
		}

		public static List<Match> ParseJsonAndLoadMatches (JsonArray json)
		{
			List<Match> matches = new List<Match> ();
			// Every match object must carry all ten keys, with "id" numeric; any missing key
			// throws.
			foreach (JsonObject o in json) {
				matches.Add (new Match {
					id = (int)o ["id"],
					squad1 = (string)o ["squad1"],
					squad2 = (string)o ["squad2"],
					flag1 = (string)o ["flag1"],
					flag2= (string)o ["flag2"],
					result = (string)o ["result"],
					date = (string)o ["date"],
					time= (string)o ["time"],
					day = (string)o ["day"],
					heat = (string)o ["heat"]
				});
			}
			return matches;
		}
	}
}
