// Stand-ins for three Android libraries the app binds: UrlImageViewHelper (SetUrlDrawable),
// Universal Image Loader (ImageLoader.DisplayImage) and ActionBarSherlock (SherlockActivity and its
// options menu). The image loaders download the image on the device; a failed download leaves the
// placeholder.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Widget;
using AndroidHost;
using Xamarin.ActionbarSherlockBinding.Views;

namespace UrlImageViewHelper
{
	public static class UrlImageViewHelperExtensions
	{
		public static void SetUrlDrawable (this ImageView imageView, string url, int defaultResource)
		{
			imageView.Placeholder = imageView.Context.Resources.GetDrawable (defaultResource);
			Device.Current.LoadImage (imageView, url);
		}
	}
}

namespace Com.Nostra13.Universalimageloader.Core
{
	public class ImageLoader : Java.Lang.Object
	{
		public static ImageLoader Instance { get; } = new ImageLoader ();

		/// <summary>
		/// Unlike Universal Image Loader, which throws until it is initialized with a
		/// configuration, this stub downloads at once.
		/// </summary>
		public void DisplayImage (string uri, ImageView imageView)
		{
			Device.Current.LoadImage (imageView, uri);
		}
	}
}

namespace Xamarin.ActionbarSherlockBinding.Views
{
	public interface IMenu
	{
	}

	public interface IMenuItem
	{
		int ItemId { get; }
		string Title { get; }
	}

	class Menu : IMenu
	{
		internal readonly List<MenuItem> Items = new List<MenuItem> ();
	}

	class MenuItem : IMenuItem
	{
		public int ItemId { get; internal set; }
		public string Title { get; internal set; }
	}

	// Reads the menu's items, with their ids and titles, from the app's menu XML.
	public class MenuInflater : Java.Lang.Object
	{
		/// <summary>
		/// Only top-level item elements and their id and title are read; the real inflater also
		/// builds groups, submenus and icons.
		/// </summary>
		public void Inflate (int menuRes, IMenu menu)
		{
			XNamespace android = "http://schemas.android.com/apk/res/android";
			foreach (XElement item in XDocument.Load (Device.Current.ResourcePath ("Menu", menuRes)).Root.Elements ("item"))
				((Menu)menu).Items.Add (new MenuItem {
					ItemId = Device.Current.IdOf ((string)item.Attribute (android + "id")),
					Title = (string)item.Attribute (android + "title")
				});
		}
	}
}

namespace Xamarin.ActionbarSherlockBinding.App
{
	public class SherlockActivity : Activity
	{
		readonly Menu menu = new Menu ();

		public MenuInflater SupportMenuInflater { get { return new MenuInflater (); } }

		public virtual bool OnCreateOptionsMenu (IMenu menu)
		{
			return true;
		}

		public virtual bool OnOptionsItemSelected (IMenuItem item)
		{
			return false;
		}

		internal override void Create ()
		{
			base.Create ();
			OnCreateOptionsMenu (menu);
		}

		internal override IEnumerable<string> MenuTitles { get { return menu.Items.Select (i => i.Title); } }

		internal override bool SelectMenuItem (string title)
		{
			var item = menu.Items.FirstOrDefault (i => Device.Same (i.Title, title));
			return item != null && OnOptionsItemSelected (item);
		}
	}
}
