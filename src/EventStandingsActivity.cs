/*
 * Shows an event's ranking as a sectioned list. OnCreate chooses the event from shared Globals and
 * awaits GetStatistics. That method reads one JSON object whose is_group array becomes Statistic
 * rows and whose is_not_group array becomes Match rows, both typed as RankingItem. The rows are
 * then sorted by heat_priority, with a separator inserted wherever the upper-cased heat changes,
 * and the mixed list goes to StandingsAdapter.
 */
using Android.App;


using Android.Views;
using Android.Widget;
using Android.OS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Json;
using System.IO;
using System.Net;
using Com.Nostra13.Universalimageloader.Core;

namespace SylaTor
{
	[Activity (Label = "EventStandingsActivity")]			
	public class EventStandingsActivity : Activity
	{
		Event _event;

		ListView listView;
		List<RankingItem> statistics;
		protected async override void OnCreate (Bundle bundle)
		{

			base.OnCreate (bundle);
			if (Intent.GetStringExtra ("isActual") != null) {
				_event = Globals.eventActual;
			} else if (Intent.GetStringExtra ("isNews") != null) {
				_event = Globals.eventNewsSelected;
			} else {
				_event = Globals.eventSelected;
			}


			this.Title = "STANDINGS";
			SetContentView (Resource.Layout.ListViewingLayout);
			listView = FindViewById<ListView> (Resource.Id.ListViewListViewing);
		
			try {
				statistics = await GetStatistics ();
			} catch (Exception e) {
				new AlertDialog.Builder (this).SetTitle ("Warning").SetMessage ("The feed could not be loaded: " + e.Message).Show ();
				return;
			}

			List<ItemList> items = new List<ItemList>();
			
			// OrderBy is a stable sort, so rows with the same heat_priority keep their merged
			// order, with group rows before match rows. A heat whose rows are not contiguous after
			// sorting gets a second separator.
			var orderedStatistics = statistics.OrderBy (s => s.heat_priority).ToList ();
			string checkDuplicate = string.Empty;
			string st = string.Empty;
			foreach (RankingItem it in orderedStatistics) {
				st = it.heat.ToUpper ();
				// Example: heats Group A, group a, Final give separator GROUP A with two rows,
				// then FINAL with one, since the comparison is made after upper-casing.
				if (st != checkDuplicate) {
					checkDuplicate = st;
					items.Add (new SeparatorItemList (st));
					// Only when a section's first row is a statistic does an extra Statistic with
					// buida set follow the separator; match sections get none.
					if (it.tipus == "statistic") {
						Statistic s = new Statistic ();
						s.buida = true;
						items.Add (s);
					}
				}
				items.Add (it);
			}
			listView.Adapter = new StandingsAdapter (this, items);

		}

		async System.Threading.Tasks.Task<List<RankingItem>> GetStatistics ()
		{
			var request = (HttpWebRequest)WebRequest.Create (Globals.url + "/events/" + _event.id + "/ranking_app.json");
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

			// Both arrays must be present, and any cast or parse failure propagates to OnCreate's
			// catch. Union, unlike Concat, also drops elements that are equal under their default
			// equality.
			var statisticsIsGroup =  ParseJsonAndLoadStatistics (((JsonArray)json["is_group"])).Cast<RankingItem>().ToList ();
			var statisticsIsNotGroup = ParseJsonAndLoadMatches(((JsonArray)json["is_not_group"])).Cast<RankingItem>().ToList ();
			return statisticsIsGroup.Union (statisticsIsNotGroup).ToList();
		}

		public List<Statistic> ParseJsonAndLoadStatistics (JsonArray json)
		{
			List<Statistic> statistics = new List<Statistic> ();
			foreach (JsonObject o in json) {
				statistics.Add (new Statistic {
					id = (int)o ["id"],
					team = (string)o ["team"],
					flag = (string)o ["flag"],
					played = (int)o ["played"],
					win = (int)o ["win"],
					win_plus = (int)o ["win_plus"],
					loss = (int)o ["loss"],
					goalsF = (int)o ["goalsF"],
					goalsA = (int)o ["goalsA"],
					goalsD = (int)o ["goalsD"],
					points = (int)o ["points"],
					heat= (string)o ["heat"],
					heat_priority = (int)o ["heat_priority"]
				});
			}
			return statistics;
		}

		/// <summary>
		/// Reads the same fields as the schedule feed's match parser, plus heat_priority, which the
		/// sort in OnCreate needs.
		/// </summary>
		public List<Match> ParseJsonAndLoadMatches (JsonArray json)
		{
			List<Match> matches = new List<Match> ();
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
					heat = (string)o ["heat"],
					heat_priority = (int)o ["heat_priority"]
				});
			}
			return matches;
		}
	}
}
