using System;
using System.Collections.Generic;
using System.Linq;
namespace SylaTor
{
	/// <summary>
	/// List entry for a section heading; isSeparator always returns true so adapters draw it with a
	/// SeparatorView.
	/// </summary>
	class SeparatorItemList : ItemList
	{
		public string title;

		public SeparatorItemList (string title)
		{
			this.title = title;
		}

		public String getTitle ()
		{
			return title;
		}

		public Boolean isSeparator ()
		{
			return true;
		}

		/// <summary>
		/// Each key in the order it first appears, as a separator followed by its entries in their
		/// own order.
		/// </summary>
		public static List<ItemList> Sections<T> (IEnumerable<T> entries, Func<T, string> key) where T : class, ItemList
		{
			List<ItemList> items = new List<ItemList> ();
			foreach (var section in entries.GroupBy (key)) {
				items.Add (new SeparatorItemList (section.Key));
				items.AddRange (section);
			}
			return items;
		}
	}
}
