/*
 * Data for one news article: an HTML body, image paths and an optional linked event. An event_id
 * of 0 means there is no linked event, and evento carries the linked event itself.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace SylaTor
{
	public class News
	{
		public int id { get; set; }
		public string title { get; set; }
		public string subtitle { get; set; }
		public string body { get; set; }
		public string image { get; set; }
		public string image_gran { get; set; }
		public string date { get; set; }
		public int event_id { get; set; }
		public Event evento { get; set; }
	}
}
