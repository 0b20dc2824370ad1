using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using System.Json;
using System.Net;
using System.IO;
using System.Threading.Tasks;
using UrlImageViewHelper;

namespace SylaTor
{
	/// <summary>
	/// Start screen: loads the current event, stores it globally and builds a menu whose entries
	/// depend on the event's counts.
	/// </summary>
	[Activity (Label = "NowActivity")]			
	public class NowActivity : Activity
	{
		Event _event;

		//override OnCreate method
		protected async override void OnCreate(Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView(Resource.Layout.NowActivity);

			//retrieve current event data
			try {
				_event = await GetEvent ();
			} catch (Exception e) {
				new AlertDialog.Builder (this).SetTitle ("Warning").SetMessage ("The feed could not be loaded: " + e.Message).Show ();
				return;
			}
			//save actual event in global event
			Globals.eventActual = _event;
			// Nothing below runs until the download finishes; a failed request or missing key
			// shows a warning above instead.
			Title = _event.title;

			//setting event image with the URLs
			ImageView image = FindViewById<ImageView> (Resource.Id.imageView1);
			// Shows the icon until the poster arrives or if it fails to load.
			image.SetUrlDrawable (Globals.url+_event.poster, Resource.Drawable.icon);

			FindViewById<TextView> (Resource.Id.textView42).Text = _event.title.ToUpper();
			FindViewById<TextView> (Resource.Id.textView42).SetTypeface (Globals.TitilliumBlack, TypefaceStyle.Normal);

			/***** Generate dynamic menu ******/
			//setting visible options depending if exists or not sport status
			LinearLayout mainLinear = (LinearLayout)FindViewById (Resource.Id.mainLinear);
			MenuView menu = new MenuView (this);
			menu.Title = "EVENT INFO";
			menu.Click += (object sender, System.EventArgs e) => {
				var intent = new Intent(this, typeof(EventInfoActivity));
				intent.PutExtra("isActual","true");
				// NewTask starts each screen as a new task rather than on this activity's stack.
				intent.AddFlags(ActivityFlags.NewTask);
				StartActivity(intent);
			};
			mainLinear.AddView (menu);

			// Squads appears only when the event has at least one squad.
			if (_event.num_squads > 0) {
				menu = new MenuView (this);
				menu.Title = "SQUADS";
				menu.Click += (object sender, System.EventArgs e) => {
					var intent = new Intent(this, typeof(EventSquadsActivity));
					// Passes "true" as a string, so the target screen has to compare text.
					intent.PutExtra("isActual","true");
					intent.AddFlags(ActivityFlags.NewTask);
					StartActivity(intent);
				};
				mainLinear.AddView (menu);
			}
			// Schedule, results and standings all need matches, so with zero matches only event
			// info and squads can appear.
			if (_event.num_matches > 0) {
				menu = new MenuView (this);
				menu.Title = "SCHEDULE";
				menu.Click += (object sender, System.EventArgs e) => {
					var intent = new Intent(this, typeof(EventScheduleActivity));
					intent.PutExtra("isActual","true");
					intent.AddFlags(ActivityFlags.NewTask);
					StartActivity(intent);
				};
				mainLinear.AddView (menu);

				menu = new MenuView (this);
				menu.Title = "RESULTS";
				menu.Click += (object sender, System.EventArgs e) => {
					var intent = new Intent(this, typeof(EventResultsActivity));
					intent.PutExtra("isActual","true");
					intent.AddFlags(ActivityFlags.NewTask);
					StartActivity(intent);
				};
				mainLinear.AddView (menu);

				menu = new MenuView (this);
				menu.Title = "STANDINGS";
				menu.Click += (object sender, System.EventArgs e) => {
					var intent = new Intent(this, typeof(EventStandingsActivity));
					intent.PutExtra("isActual","true");
					intent.AddFlags(ActivityFlags.NewTask);
					StartActivity(intent);
				};
				mainLinear.AddView (menu);
			}
			/***** End of Generate dynamic menu *****/

		}

		//retrieve the event Data from service
		private async Task<Event> GetEvent() {

			// Create an HTTP web request using the URL:
			HttpWebRequest request = (HttpWebRequest) WebRequest.Create 
				(Globals.url+"/event_actual.json");

			// Accepting gzip and deflate lets the server compress the json body.
			request.AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip;

			// Send the request to the server and wait for the response:
			using (WebResponse response = await request.GetResponseAsync ())
			{
				// Get a stream representation of the HTTP web response:
				using (Stream stream = response.GetResponseStream ())
				{
					// Use this stream to build a JSON document object:
					JsonValue jsonDoc = await Task.Run (() => JsonObject.Load (stream));

					return ParseJsonAndLoadEvent((JsonObject)jsonDoc);
				}
			}

		}

		//parse Json file to load required data in Event object
		public static Event ParseJsonAndLoadEvent(JsonObject json) {
			// Every field is read from the nested event object; a missing key throws, and each
			// value is converted implicitly to the field's type.
			Event _event = new Event 
			{
				id = json["event"]["id"],
				title = json["event"]["title"],
				month = json["event"]["month"],
				description = json["event"]["description"],
				date_start_end = json["event"]["date_start_end"],
				image = json["event"]["image"],
				poster = json["event"]["poster"],
				poster_gran = json["event"]["poster_gran"],
				num_squads = json["event"]["num_squads"],
				num_matches = json["event"]["num_matches"],
			};

			return _event;
		}
		
	}
}
