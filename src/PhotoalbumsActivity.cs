/*
 * Lists photo albums fetched from the server's photoalbums.xml. OnCreate starts an asynchronous
 * download. The completion handler switches to the UI thread and parses the XML through the nested
 * parser into the Photoalbums list. It then attaches a fresh adapter, or shows an alert if the
 * download or the parse fails. Tapping a row stores that album in Globals.photoalbumSelected and
 * opens PhotosActivity.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Net;
using Android.App;
using Android.Runtime;
using Android.OS;
using Android.Widget;
using Android.Content;
using Android.Util;

namespace SylaTor {

	[Activity (Label = "PhotoalbumsActivity")]			
	public class PhotoalbumsActivity : Activity
	{
		/// <summary>
		/// This is the same list instance handed to the adapter, and click positions index into it.
		/// </summary>
		public List<PhotoalbumItem> Photoalbums { get; private set;}
		private ListView listView;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			string url = Globals.url + "/photoalbums.xml";
			this.Title = "PHOTOS";

			SetContentView(Resource.Layout.Main);

			listView = FindViewById<ListView>(Android.Resource.Id.List);

			Photoalbums = new List<PhotoalbumItem>();

			GzipWebClient wc = new GzipWebClient();
			wc.DownloadStringCompleted += DownloadCompleted;
			wc.DownloadStringAsync(new Uri(url));
		}

		void reloadTable()
		{
			listView.Adapter = new PhotoalbumAdapter(this, Photoalbums);
			listView.ItemClick += OnListItemClick;
		}

		private void DownloadCompleted(object sender, DownloadStringCompletedEventArgs e)
		{
			RunOnUiThread(() =>
				{
					// Reading Result throws when Error is set, so the error branch returns before
					// touching it.
					if (e.Error != null)
					{
						DisplayError("Warning", "The rss feed could not be downloaded: " + e.Error.Message);
						return;
					}

					// Any exception during parsing lands in the catch. That includes a missing
					// element, which surfaces as a null reference, and a non-numeric id rejected
					// by Convert.ToInt32.
					try
					{
						Photoalbums.Clear();

						var albums = PhotoalbumsRssParser.Parse(e.Result);
						foreach (PhotoalbumItem album in albums)
						{
							Photoalbums.Add(album);
						}
						reloadTable();
					}
					catch
					{
						DisplayError("Warning", "Malformed Xml was found in the Rss Feed.");
					}
				});
		}

		private void DisplayError(string title, string errorMessage, params object[] formatting)
		{
			new AlertDialog.Builder(this).SetTitle(title).SetMessage(string.Format(errorMessage, formatting)).Show();
		}

		protected void OnListItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
		{
			Intent newActivity = new Intent(this.BaseContext, typeof(PhotosActivity));
			Globals.photoalbumSelected = Photoalbums[e.Position];
			newActivity.AddFlags(ActivityFlags.NewTask);
			StartActivity(newActivity);
		}

		private class PhotoalbumsRssParser
		{
			public static List<PhotoalbumItem> Parse(string xml)
			{
				XDocument doc = XDocument.Parse(xml);

				// Expects a document root with photoalbum children, both in the Atom namespace.
				// ToList runs every conversion immediately, so failures throw inside the caller's
				// try.
				return doc.Element(FeedElement)
					.Elements(EntryElement)
					.Select(XmlElementToApp)
					.ToList();
			}

			private static PhotoalbumItem XmlElementToApp(XElement entry)
			{
				string id = entry.Element(XName.Get("id", "http://www.w3.org/2005/Atom")).Value;
				string name = entry.Element(XName.Get("coverphoto-file-name", "http://www.w3.org/2005/Atom")).Value;
				// For example, id "12" and file "a.jpg" give the base url followed by
				// /system/coverphotos/12/cover/a.jpg. The medium URI is built from the same path.
				Uri imagethumb = new Uri(Globals.url + "/system/coverphotos/" + id + "/cover/" + name);
				Uri imagemedium = new Uri(Globals.url + "/system/coverphotos/" + id + "/cover/" + name);

				PhotoalbumItem i = new PhotoalbumItem
				{
					id = Convert.ToInt32(id),
					name = entry.Element(XName.Get("name", "http://www.w3.org/2005/Atom")).Value,
					subtitle = entry.Element(XName.Get("subtitle", "http://www.w3.org/2005/Atom")).Value,
					imageUrlThumb = imagethumb,
					imageUrlMedium = imagemedium,
					imageName = name
				};

				return i;
			}

			static readonly XName FeedElement = XName.Get("document", "http://www.w3.org/2005/Atom");
			static readonly XName EntryElement = XName.Get("photoalbum", "http://www.w3.org/2005/Atom");
		}
	}
}
