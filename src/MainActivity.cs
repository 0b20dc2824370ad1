/*
 * Sets up the app's launch screen as four tabs, each hosting its own activity through an Intent.
 * OnCreate loads the Main layout, then adds the tabs one after another; the add order is the
 * display order, and the first tab added is shown at start.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Android.Graphics.Drawables;

using Android.Content.Res;

namespace SylaTor
{
	[Activity (Label = "Beach Soccer", MainLauncher = true, Theme="@android:style/Theme.NoTitleBar")]
	public class MainActivity : TabActivity
	{
		public MainActivity()
		{
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			// The TabHost property resolves its host view from this content, so the layout is set
			// before any tab is built.
			SetContentView(Resource.Layout.Main);


			// ---NEWS tab---
			Intent intentNews = new Intent(this, typeof(NewsActivity));
			intentNews.AddFlags(ActivityFlags.NewTask);
			TabHost.TabSpec tabSpecNews;
			// The tag names the tab for lookups by tag, so each tab gets a distinct one.
			tabSpecNews = TabHost.NewTabSpec("news");
			tabSpecNews.SetIndicator("News", Resources.GetDrawable(Resource.Drawable.news));
			// Passing an Intent makes the tab start that activity and show its window as the tab's
			// content.
			tabSpecNews.SetContent(intentNews);
			TabHost.AddTab(tabSpecNews);
			// ---NOW tab---
			Intent intentNow = new Intent(this, typeof(NowActivity));
			intentNow.AddFlags(ActivityFlags.NewTask);
			TabHost.TabSpec tabSpecNow;
			tabSpecNow = TabHost.NewTabSpec("now");
			tabSpecNow.SetIndicator("What's up", Resources.GetDrawable(Resource.Drawable.now));
			tabSpecNow.SetContent(intentNow);
			TabHost.AddTab(tabSpecNow);
			// ---EVENTS tab---
			Intent intentEvents = new Intent(this, typeof(EventsActivity));
			intentEvents.AddFlags(ActivityFlags.NewTask);
			TabHost.TabSpec tabSpecEvents;
			tabSpecEvents = TabHost.NewTabSpec("events");
			tabSpecEvents.SetIndicator("Calendar", Resources.GetDrawable(Resource.Drawable.events));
			tabSpecEvents.SetContent(intentEvents);
			TabHost.AddTab(tabSpecEvents);
			// ---MEDIA tab---
			Intent intentMedia = new Intent(this, typeof(MediaActivity));
			intentMedia.AddFlags(ActivityFlags.NewTask);
			TabHost.TabSpec tabSpecMedia;
			tabSpecMedia = TabHost.NewTabSpec("media");
			tabSpecMedia.SetIndicator("Multimedia", Resources.GetDrawable(Resource.Drawable.media));
			tabSpecMedia.SetContent(intentMedia);
			TabHost.AddTab(tabSpecMedia);
		}

	}
}
