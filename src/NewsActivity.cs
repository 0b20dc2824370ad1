/*
 * Downloads news.json when the screen is created and parses each element into a News. The list is
 * shown with a RowAdapter of title, date and the image field appended to Globals.url. A download
 * or parse failure shows a warning dialog and returns before the adapter and the click handler are
 * set. Tapping a row copies that News into Globals.newsSelected and then starts
 * NewsDetailActivity.
 */
using System;
using System.Collections.Generic;
using System.Json;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace SylaTor
{
	/// <summary>
	/// Lists the news from news.json; picking one stores it in Globals.newsSelected before the
	/// article opens.
	/// </summary>
	[Activity (Label = "NewsActivity")]
	public class NewsActivity : Activity
	{
		ListView listView;
		List<News> news;

		protected async override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			this.Title = "NEWS";
			SetContentView (Resource.Layout.ListViewingLayout);
			listView = FindViewById<ListView> (Resource.Id.ListViewListViewing);
			try {
				var json = JsonValue.Parse (await new GzipWebClient ().DownloadStringTaskAsync (Globals.url + "/news.json"));
				news = ParseJsonAndLoadNews ((JsonArray)json);
			} catch (Exception e) {
				new AlertDialog.Builder (this).SetTitle ("Warning").SetMessage ("The feed could not be loaded: " + e.Message).Show ();
				return;
			}

			listView.Adapter = new RowAdapter<News> (this, news, n => new [] { n.title, n.date, Globals.url + n.image });
			listView.ItemClick += (sender, e) => {
				// e.Position indexes news directly, which matches because the adapter's rows are
				// exactly this list, with no separators.
				Globals.newsSelected = news [e.Position];
				var intent = new Intent (this, typeof (NewsDetailActivity));
				intent.AddFlags (ActivityFlags.NewTask);
				StartActivity (intent);
			};
		}

		/// <summary>
		/// An item whose event_id is not 0 carries its event, in the shape of event_actual.json.
		/// </summary>
		public List<News> ParseJsonAndLoadNews (JsonArray json)
		{
			List<News> news = new List<News> ();
			foreach (JsonObject o in json) {
				// Each field is cast straight from the JSON object, so a missing key or a value of
				// another type throws, and OnCreate's catch turns that into the warning dialog.
				// The event is parsed from this same object o.
				news.Add (new News {
					id = (int)o ["id"],
					title = (string)o ["title"],
					subtitle = (string)o ["subtitle"],
					body = (string)o ["body"],
					image = (string)o ["image"],
					image_gran = (string)o ["image_gran"],
					date = (string)o ["date"],
					event_id = (int)o ["event_id"],
					evento = (int)o ["event_id"] != 0 ? NowActivity.ParseJsonAndLoadEvent (o) : null
				});
			}
			return news;
		}
	}
}
