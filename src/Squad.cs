/*
 * One squad: its full and short names, an image path and the player names as an array.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace SylaTor
{
	public class Squad
	{
		public string name { get; set; }
		public string short_name { get; set; }
		public string image { get; set; }
		public string[] players { get; set; }
	}
}
