/*
 * Base for Match and Statistic, holding the heat label, the heat priority and a tipus string that
 * each subclass sets in its constructor. isSeparator returns false.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace SylaTor
{
	public class RankingItem:ItemList
	{
		public string tipus;
		public string heat { get; set; }
		public int heat_priority { get; set; }

		#region implemented abstract members of Item
		public bool isSeparator ()
		{
			return false;
		}
		#endregion
	}
}
