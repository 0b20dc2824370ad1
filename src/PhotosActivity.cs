/*
 * Downloads the photos.xml of the album held in Globals.photoalbumSelected and parses its
 * Atom-namespaced photo elements into PhotoItems. It lists them with a RowAdapter showing each
 * title, an empty second line and the thumbnail. Download and parsing run in separate try blocks,
 * so each failure gets its own warning dialog. Either failure returns before an adapter is set.
 * Image URLs are built from Globals.url, the photo id and its file name.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Net;
using Android.App;
using Android.OS;
using Android.Widget;

namespace SylaTor {

	/// <summary>
	/// Lists the photos of the album in Globals.photoalbumSelected, from its photos.xml.
	/// </summary>
	[Activity (Label = "PhotosActivity")]
	public class PhotosActivity : Activity
	{
		public List<PhotoItem> Photos { get; private set;}
		private ListView listView;

		protected async override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			string url = Globals.url + "/photoalbums/" + Globals.photoalbumSelected.id + "/photos.xml";
			this.Title = Globals.photoalbumSelected.name;

			SetContentView(Resource.Layout.Main);

			listView = FindViewById<ListView>(Android.Resource.Id.List);

			string xml;
			try
			{
				xml = await new GzipWebClient().DownloadStringTaskAsync(url);
			}
			catch (WebException e)
			{
				DisplayError("Warning", "The rss feed could not be downloaded: " + e.Message);
				return;
			}
			try
			{
				Photos = PhotosRssParser.Parse(xml);
			}
			catch
			{
				DisplayError("Warning", "Malformed Xml was found in the Rss Feed.");
				return;
			}
			// No screen shows a single photo, so a row opens nothing.
			listView.Adapter = new RowAdapter<PhotoItem>(this, Photos, p => new [] { p.Title, string.Empty, p.ImageUrlThumb.ToString() });
		}

		private void DisplayError(string title, string errorMessage, params object[] formatting)
		{
			// The message is passed through string.Format with formatting as its arguments; both
			// callers here pass none.
			new AlertDialog.Builder(this).SetTitle(title).SetMessage(string.Format(errorMessage, formatting)).Show();
		}

		private class PhotosRssParser
		{
			static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";

			/// <summary>
			/// Throws if the root is not document in the Atom namespace, or a photo lacks id,
			/// photo-file-name or title.
			/// </summary>
			public static List<PhotoItem> Parse(string xml)
			{
				// Element returns null when the root is missing, so the Elements call then throws
				// a NullReferenceException, which the caller's bare catch reports as malformed
				// XML.
				return XDocument.Parse(xml).Element(Atom + "document")
					.Elements(Atom + "photo")
					.Select(XmlElementToApp)
					.ToList();
			}

			private static PhotoItem XmlElementToApp(XElement entry)
			{
				string id = entry.Element(Atom + "id").Value;
				string name = entry.Element(Atom + "photo-file-name").Value;

				// For id "42" and name "a.jpg" the thumbnail URL is Globals.url +
				// "/system/photos/42/thumb/a.jpg". The URL keeps the id string from the XML, while
				// the id field holds its Convert.ToInt32 value, which throws on a non-number.
				return new PhotoItem
				{
					id = Convert.ToInt32(id),
					ImageName = name,
					Title = entry.Element(Atom + "title").Value,
					ImageUrlThumb = new Uri(Globals.url + "/system/photos/" + id + "/thumb/" + name),
					ImageUrlMedium = new Uri(Globals.url + "/system/photos/" + id + "/medium/" + name)
				};
			}
		}
	}
}
