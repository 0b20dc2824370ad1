/*
 * Shows the article stored in Globals.newsSelected (its image, upper-cased title and HTML body)
 * along with an action-bar menu for sharing it. When the article has a linked event, it copies
 * that event into Globals.eventNewsSelected. It then wires a button that opens the event screen
 * with the isNews extra, so that screen reads the copied event. Without a linked event the button
 * is hidden.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using Android.Views;
using UrlImageViewHelper;
using Xamarin.ActionbarSherlockBinding.App;

namespace SylaTor
{
	[Activity (Label = "NewsDetailActivity")]			
	public class NewsDetailActivity : SherlockActivity
	{
		private News _news;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			_news = Globals.newsSelected;

			this.Title = _news.title;
			this.SetContentView (Resource.Layout.NewsDetail);
			ImageView image = FindViewById<ImageView> (Resource.Id.imageUrl);
			image.SetUrlDrawable (Globals.url + _news.image, Resource.Drawable.dark);
			FindViewById<TextView> (Resource.Id.title).Text = _news.title.ToUpper();
			FindViewById<TextView> (Resource.Id.title).SetTypeface (Globals.TitilliumBold, TypefaceStyle.Normal);
			FindViewById<TextView> (Resource.Id.text).SetText (Android.Text.Html.FromHtml(_news.body), TextView.BufferType.Normal);
			FindViewById<TextView> (Resource.Id.text).SetTypeface (Globals.TitilliumRegular, TypefaceStyle.Normal);

			// Gone also removes the button's space from the layout.
			if (_news.event_id == 0)
				FindViewById<Button> (Resource.Id.buttonEvent).Visibility = ViewStates.Gone;
			else {
				// The global is set here, before any click, so it already holds this article's
				// event when EventDetailActivity reads it.
				Globals.eventNewsSelected = _news.evento;
				FindViewById<Button>(Resource.Id.buttonEvent).SetTypeface (Globals.TitilliumRegular, TypefaceStyle.Normal);

				FindViewById<Button>(Resource.Id.buttonEvent).Click += delegate {
					Intent newActivity = new Intent(this, typeof(EventDetailActivity));
					newActivity.PutExtra("isNews", "true");
					newActivity.AddFlags(ActivityFlags.NewTask);
					StartActivity(newActivity);
				};
			}
		}

		public override bool OnOptionsItemSelected (Xamarin.ActionbarSherlockBinding.Views.IMenuItem item)
		{
			switch (item.ItemId) {
			case Resource.Id.menu_item_share:
				share();
				return true;
			// Home and any unknown item both go back, and every branch reports the item as
			// handled.
			case Android.Resource.Id.Home:
			default:
				this.OnBackPressed ();
				return true;
			}
		}

		public override bool OnCreateOptionsMenu(Xamarin.ActionbarSherlockBinding.Views.IMenu menu) {
			this.SupportMenuInflater.Inflate(Resource.Menu.activity_news_detail, menu);
			return base.OnCreateOptionsMenu (menu);
		}

		/// <summary>
		/// Sends the title as the subject and, as the text, the title plus an article link ending
		/// in the id. It goes through a system chooser so the user picks the target app.
		/// </summary>
		public void share()
		{
			Intent intent = new Intent(Intent.ActionSend);

			// Add Data to the Intent
			intent.SetType("text/plain");
			intent.PutExtra(Intent.ExtraSubject, _news.title);
			intent.PutExtra(Intent.ExtraText, _news.title + " http://www.selrano.com/news/" + _news.id);

			// Create the choose dialog
			StartActivity(Intent.CreateChooser(intent, "Share"));
		}
	}
}
