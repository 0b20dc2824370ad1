/*
 * Binds a list of photo albums to a ListView, one row per album showing the name, subtitle and a
 * thumbnail. It keeps the caller's list reference, so the rows reflect that list's current
 * contents.
 */
using System.Collections.Generic;

using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Com.Nostra13.Universalimageloader.Core;

namespace SylaTor
{
	internal class PhotoalbumAdapter : BaseAdapter<PhotoalbumItem>
	{
		List<PhotoalbumItem> items;
		Activity context;
		public PhotoalbumAdapter(Activity context, List<PhotoalbumItem> items)
			: base()
		{
			this.context = context;
			this.items = items;
		}
		/// <summary>
		/// The row id is the position itself, so ids follow the order of the list.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}
		public override PhotoalbumItem this[int position]
		{
			get { return items[position]; }
		}
		public override int Count
		{
			get { return items.Count; }
		}
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var item = items[position];
			View view = convertView;
			if (view == null) // no view to re-use, create new
				view = context.LayoutInflater.Inflate(SylaTor.Resource.Layout.PhotoItem, null);
			view.FindViewById<TextView>(SylaTor.Resource.Id.Text1).Text = item.name;
			view.FindViewById<TextView>(SylaTor.Resource.Id.Text2).Text = item.subtitle;

			// The shared ImageLoader fetches the thumbnail asynchronously and puts it into the
			// row's image view.
			ImageLoader imgLoader = ImageLoader.Instance;
			imgLoader.DisplayImage(item.imageUrlThumb.ToString(), view.FindViewById<ImageView>(SylaTor.Resource.Id.Image));

			return view;
		}
	}
}
