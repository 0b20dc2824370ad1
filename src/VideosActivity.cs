/*
 * Lists videos from the server's videos.xml, following the same flow as the photo album screen.
 * OnCreate starts an asynchronous download, and the results are parsed on the UI thread into
 * Videos. A new VideoAdapter is attached on success, and an alert is shown on failure. Tapping a
 * row stores the video in Globals.videoSelected and opens VideoActivity.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using Android.App;
using Android.Runtime;
using Android.OS;
using Android.Widget;
using Android.Content;
using Android.Util;
using System.Net;

namespace SylaTor {

	[Activity (Label = "VideosActivity")]			
	public class VideosActivity : Activity
	{
		/// <summary>
		/// This instance is shared with the adapter, and click positions index into it.
		/// </summary>
		public List<VideoItem> Videos { get; private set;}
		private ListView listView;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			string url = Globals.url + "/videos.xml";
			this.Title = "VIDEOS";

			SetContentView(Resource.Layout.Main);

			listView = FindViewById<ListView>(Android.Resource.Id.List);

			Videos = new List<VideoItem>();

			GzipWebClient wc = new GzipWebClient();
			wc.DownloadStringCompleted += DownloadCompleted;
			wc.DownloadStringAsync(new Uri(url));
		}

		void reloadTable()
		{
			listView.Adapter = new VideoAdapter(this, Videos);
			listView.ItemClick += OnListItemClick;
		}

		private void DownloadCompleted(object sender, DownloadStringCompletedEventArgs e)
		{
			// Views and the list are touched only on the UI thread, so the whole handler runs
			// inside RunOnUiThread.
			RunOnUiThread(() =>
				{
					// Reading Result when Error is set would throw, so this returns first and
					// leaves the list as it was.
					if (e.Error != null)
					{
						DisplayError("Warning", "The rss feed could not be downloaded: " + e.Error.Message);
						return;
					}

					try
					{
						// The list is cleared first so that a repeated load replaces the items
						// rather than appending to them. If parsing then throws, the list stays
						// empty.
						Videos.Clear();

						var videos = VideosRssParser.Parse(e.Result);
						foreach (VideoItem video in videos)
						{
							Videos.Add(video);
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
			Intent newActivity = new Intent(this.BaseContext, typeof(VideoActivity));
			Globals.videoSelected = Videos[e.Position];
			newActivity.AddFlags(ActivityFlags.NewTask);
			StartActivity(newActivity);
		}

		private class VideosRssParser
		{
			public static List<VideoItem> Parse(string xml)
			{
				XDocument doc = XDocument.Parse(xml);

				// The root must be document and the entries video, both in the Atom namespace. A
				// missing element yields null and throws, which the caller's catch handles.
				return doc.Element(FeedElement)
					.Elements(EntryElement)
					.Select(XmlElementToApp)
					.ToList();
			}

			private static VideoItem XmlElementToApp(XElement entry)
			{
				string id = entry.Element(XName.Get("id", "http://www.w3.org/2005/Atom")).Value;
				string name = entry.Element(XName.Get("videoimg-file-name", "http://www.w3.org/2005/Atom")).Value;
				// For example, id "7" and file "t.png" give the base url followed by
				// /system/videoimgs/7/thumb/t.png.
				Uri imagethumb = new Uri(Globals.url + "/system/videoimgs/" + id + "/thumb/" + name);

				VideoItem i = new VideoItem
				{
					id = Convert.ToInt32(id),
					title = entry.Element(XName.Get("title", "http://www.w3.org/2005/Atom")).Value,
					description = entry.Element(XName.Get("description", "http://www.w3.org/2005/Atom")).Value,
					youtube_id = entry.Element(XName.Get("youtube-id", "http://www.w3.org/2005/Atom")).Value,
					imageUrlThumb = imagethumb,
					imageName = name
				};

				return i;
			}

			static readonly XName FeedElement = XName.Get("document", "http://www.w3.org/2005/Atom");
			static readonly XName EntryElement = XName.Get("video", "http://www.w3.org/2005/Atom");
		}
	}
}
