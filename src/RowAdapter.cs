/*
 * Adapts any list to rows of the PhotoItem layout. For each position, the row delegate returns
 * three strings, used as the first text, the second text and the image URL. A recycled view is
 * reused as it is and refilled, and the image is handed to the shared ImageLoader instance.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Com.Nostra13.Universalimageloader.Core;

namespace SylaTor
{
	/// <summary>
	/// Binds a list to PhotoItem rows; row gives an item's two texts and its image url, in that
	/// order.
	/// </summary>
	internal class RowAdapter<T> : BaseAdapter<T>
	{
		List<T> items;
		Activity context;
		Func<T, string[]> row;
		public RowAdapter(Activity context, List<T> items, Func<T, string[]> row)
			: base()
		{
			this.context = context;
			this.items = items;
			this.row = row;
		}
		public override long GetItemId(int position)
		{
			return position;
		}
		public override T this[int position]
		{
			get { return items[position]; }
		}
		public override int Count
		{
			get { return items.Count; }
		}
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// texts needs at least three entries; with fewer, the indexing below throws
			// IndexOutOfRangeException.
			string[] texts = row(items[position]);
			View view = convertView;
			if (view == null) // no view to re-use, create new
				view = context.LayoutInflater.Inflate(SylaTor.Resource.Layout.PhotoItem, null);
			view.FindViewById<TextView>(SylaTor.Resource.Id.Text1).Text = texts[0];
			view.FindViewById<TextView>(SylaTor.Resource.Id.Text2).Text = texts[1];

			// Fonts are set on every call, so a recycled view always ends up with these typefaces
			// too.
			view.FindViewById<TextView>(SylaTor.Resource.Id.Text1).SetTypeface(Globals.TitilliumBold, TypefaceStyle.Normal);
			view.FindViewById<TextView>(SylaTor.Resource.Id.Text2).SetTypeface(Globals.TitilliumRegular, TypefaceStyle.Normal);

			ImageLoader.Instance.DisplayImage(texts[2], view.FindViewById<ImageView>(SylaTor.Resource.Id.Image));
			return view;
		}
	}
}
