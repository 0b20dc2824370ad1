/*
 * Plays the video held in Globals.videoSelected, which must be set before this activity starts,
 * since its title is read at once. OnCreate sets the screen title and enables JavaScript, file
 * access and plugins on the WebView. It then loads a small HTML page with an embedded YouTube
 * player for the video's id, and fills the title and description labels with their fonts.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Json;
using UrlImageViewHelper;
using Android.Webkit;

namespace SylaTor
{
	[Activity (Label = "VideoActivity")]			
	public class VideoActivity : Activity
	{
		VideoItem _video;
		WebView mWebView;
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate (bundle);

			_video = Globals.videoSelected;

			Title = _video.title;
			SetContentView(Resource.Layout.VideoActivity);


			/*** WebView to visualize video via URL ***/		
			mWebView = (WebView)FindViewById (Resource.Id.webView1);

			//set web view settings
			WebSettings webSettings = mWebView.Settings;
			webSettings.JavaScriptEnabled = true;
			webSettings.AllowFileAccess = true;
			// Newer platforms use the plugin state setter; older ones fall back to the boolean
			// flag.
			if (Build.VERSION.SdkInt > BuildVersionCodes.EclairMr1) {
				webSettings.SetPluginState (WebSettings.PluginState.On);
			}else{
				webSettings.PluginsEnabled = true;
			}

			mWebView.SetWebChromeClient(new WebChromeClient());

			//html section
			String html="";
			html += "<html><body style='padding:0; margin:0;'>";
			// EscapeDataString percent-encodes the id, so an id such as a b becomes a%20b; a null
			// id gives an empty path segment.
			html += "<iframe webkit-playsinline width=\"320\" height=\"172\" src=\"http://www.youtube.com/embed/"+System.Uri.EscapeDataString(_video.youtube_id ?? string.Empty)+"?rel=0\" frameborder=\"0\" allowfullscreen></iframe>";
			html += "</body></html>";

			mWebView.LoadData (html, "text/html", null);
			/** End of WebView **/


			//Change text label values and his font 
			FindViewById<TextView> (Resource.Id.newsDetailTitle).Text = _video.title.ToUpper();
			FindViewById<TextView> (Resource.Id.newsDetailTitle).SetTypeface (Globals.TitilliumBold, TypefaceStyle.Normal);

			FindViewById<TextView> (Resource.Id.textDescription).SetText (_video.description, TextView.BufferType.Normal);
			FindViewById<TextView> (Resource.Id.textDescription).SetTypeface (Globals.TitilliumRegular, TypefaceStyle.Normal);

		}
	}
}
