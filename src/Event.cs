/*
 * Plain data holder for one event, read by the event screens: title, poster path, HTML
 * description, and the squad and match counts that decide which menu entries appear. isSeparator
 * returns false for every instance.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace SylaTor
{
	public class Event:ItemList
	{
		public int id { get; set; }
		public string title { get; set; }
		public string date_start_end { get; set; }
		public string month { get; set; }
		public string image { get; set; }
		public string poster { get; set; }
		public string poster_gran { get; set; }
		public string description { get; set; }
		public int num_squads { get; set; }
		public int num_matches { get; set; }

		#region implemented abstract members of Item
		public bool isSeparator ()
		{
			return false;
		}
		#endregion
	}
}
