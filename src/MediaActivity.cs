/*
 * Builds the Multimedia screen from the Media layout and fills its menu container with two
 * MenuView entries, in the order AddMenu is called. Each entry starts its own activity when
 * clicked.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace SylaTor
{
	/// <summary>
	/// The Multimedia tab: a menu leading to the photo albums and the videos.
	/// </summary>
	[Activity (Label = "MediaActivity")]
	public class MediaActivity : Activity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			this.Title = "MULTIMEDIA";
			SetContentView (Resource.Layout.Media);

			var menu = FindViewById<LinearLayout> (Resource.Id.menu);
			AddMenu (menu, "PHOTOS", typeof (PhotoalbumsActivity));
			AddMenu (menu, "VIDEOS", typeof (VideosActivity));
		}

		void AddMenu (LinearLayout menu, string title, Type activity)
		{
			MenuView entry = new MenuView (this);
			entry.Title = title;
			// The delegate captures the activity parameter, so each entry opens the type it was
			// built with, not the last one added.
			entry.Click += delegate {
				var intent = new Intent (this, activity);
				intent.AddFlags (ActivityFlags.NewTask);
				StartActivity (intent);
			};
			menu.AddView (entry);
		}
	}
}
