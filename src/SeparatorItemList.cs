using System;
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
	}
}
