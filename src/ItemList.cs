namespace SylaTor
{
	/// <summary>
	/// A row of a sectioned list; adapters draw a separator when isSeparator returns true and an
	/// entry otherwise.
	/// </summary>
	public interface ItemList
	{
		bool isSeparator ();
	}
}
