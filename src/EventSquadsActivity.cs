/*
 * Shows the squads of one event in a list. OnCreate picks the event from one of three shared
 * Globals fields, depending on which intent extra is present. It then awaits GetSquads, which
 * downloads that event's squads feed and builds Squad objects through ParseJsonAndLoadSquads and,
 * for each squad, ParseAndLoadPlayers. The list is handed to SquadsAdapter, and any exception
 * along that path surfaces at the await in OnCreate.
 */
using Android.App;

using Android.Widget;
using Android.OS;
using Android.Views;
using Android.Net;
using Android.Graphics;

using System;
using System.Collections.Generic;
using System.Json;
using System.IO;
using System.Net;

using Com.Nostra13.Universalimageloader.Core;

namespace SylaTor
{
	[Activity (Label = "EventSquadsActivity")]			
	public class EventSquadsActivity : Activity
	{
		Event _event;

		ListView listView;
		List<Squad> squads;

		protected async override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// Only whether an extra is present matters, not its value; isActual wins over isNews,
			// and with neither the selected event is used.
			if (Intent.GetStringExtra ("isActual") != null) {
				_event = Globals.eventActual;
			} else if (Intent.GetStringExtra ("isNews") != null) {
				_event = Globals.eventNewsSelected;
			} else {
				_event = Globals.eventSelected;
			}

			this.Title = "SQUADS";
			SetContentView (Resource.Layout.ListViewingLayout);
			listView = FindViewById<ListView> (Resource.Id.ListViewListViewing);
			// The adapter is set only after the download finishes, so the list stays empty until
			// then; a failed request or parse shows a warning instead.
			try {
				squads = await GetSquads ();
			} catch (Exception e) {
				new AlertDialog.Builder (this).SetTitle ("Warning").SetMessage ("The feed could not be loaded: " + e.Message).Show ();
				return;
			}
			listView.Adapter = new SquadsAdapter (this, squads);
		
		}

		async System.Threading.Tasks.Task<List<Squad>> GetSquads ()
		{
			
			// The URL is built from the shared base address and the chosen event's id, so _event
			// must already be set, as OnCreate does before calling this.
			var request = (HttpWebRequest)WebRequest.Create (Globals.url + "/events/" + _event.id + "/squads_app.json");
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

			return ParseJsonAndLoadSquads ((JsonArray)json);
		}

		/// <summary>
		/// Expects a JSON array of objects: the feed's short key fills short_name, and flag fills
		/// image, which the adapter appends to the base URL. A wrongly typed value makes a cast
		/// throw, ending in the warning dialog in OnCreate.
		/// </summary>
		public List<Squad> ParseJsonAndLoadSquads (JsonArray json)
		{
			List<Squad> squads = new List<Squad> ();
			foreach (JsonObject o in json) {
				squads.Add (new Squad {
					name = (string)o ["name"],
					short_name= (string)o ["short"],
					players = ParseAndLoadPlayers ((JsonArray)o ["players"]).ToArray (),
					image = (string)o ["flag"]
				});
			}
			return squads;
		}
		/// <summary>
		/// Keeps only the name of each player object, in feed order.
		/// </summary>
		public List<string> ParseAndLoadPlayers (JsonArray json)
		{
			List<string> players = new List<string> ();
			foreach (JsonObject o in json) {
				players.Add ((string)o ["name"]);
			}
			return players;
		}
	}
	class SquadsAdapter : BaseAdapter<Squad>
	{
		List<Squad> items;
		Activity context;
		public SquadsAdapter (Activity context, List<Squad> items)
		{
			this.context = context;
			this.items = items;
		}

		public override Squad this [int position] {  
			get { return items [position]; }
		}

		public override int Count {
			get { return items.Count; }
		}

		public override long GetItemId (int position)
		{
			return position;
		}

		/// <summary>
		/// A recycled row is refilled from scratch, so every field must be set here each time; the
		/// flag image is loaded by the shared image loader.
		/// </summary>
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			Squad item = items [position];
			View view = convertView;
			if (view == null) // no view to re-use, create new
				view = context.LayoutInflater.Inflate (Resource.Layout.CellSquad, null);
			view.FindViewById<TextView> (Resource.Id.TextViewSquadCellSquad).Text = item.name.ToUpper ();
			view.FindViewById<TextView> (Resource.Id.TextViewSquadCellSquad).SetTypeface (Globals.TitilliumRegular, TypefaceStyle.Normal);

			ImageLoader imageLoader = ImageLoader.Instance;
			imageLoader.DisplayImage (Globals.url + item.image, view.FindViewById<ImageView> (Resource.Id.ImageViewSquadCellSquad));
			return view;
		}
	}
}
