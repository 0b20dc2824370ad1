/*
 * Binds video entries to a ListView, reusing the photo row layout. Each row shows the title in
 * bold, a description preview in regular weight and a thumbnail loaded by the shared ImageLoader.
 * It keeps the caller's list reference, so the rows reflect that list's current contents.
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
	internal class VideoAdapter : BaseAdapter<VideoItem>
	{
		List<VideoItem> items;
		Activity context;
		public VideoAdapter(Activity context, List<VideoItem> items)
			: base()
		{
			this.context = context;
			this.items = items;
		}
		public override long GetItemId(int position)
		{
			return position;
		}
		public override VideoItem this[int position]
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
			view.FindViewById<TextView>(SylaTor.Resource.Id.Text1).Text = item.title;
			// The preview is capped at 150 characters: a 400-character description shows its first
			// 150, while a 40-character one shows all 40.
			view.FindViewById<TextView>(SylaTor.Resource.Id.Text2).Text = item.description.Substring(0, Math.Min(150, item.description.Length));

			// Typefaces are set on every bind, so recycled rows get them whether or not they were
			// freshly inflated.
			view.FindViewById<TextView>(SylaTor.Resource.Id.Text1).SetTypeface(Globals.TitilliumBold, TypefaceStyle.Normal);
			view.FindViewById<TextView>(SylaTor.Resource.Id.Text2).SetTypeface(Globals.TitilliumRegular, TypefaceStyle.Normal);

			ImageLoader imgLoader = ImageLoader.Instance;
			imgLoader.DisplayImage(item.imageUrlThumb.ToString(), view.FindViewById<ImageView>(SylaTor.Resource.Id.Image));

			return view;
		}
	}
}
