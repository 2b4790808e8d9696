/// <summary>
/// Indexed ItemValue list; the array constructor clones its input, so later changes to the caller's
/// array do not show here.
/// </summary>
internal sealed class ItemList : IItem
{
	private readonly ItemValue[] values;

	public ItemValue this[int creationSequenceIndex] => values[creationSequenceIndex];

	public ItemList(ItemValue[] innermostInitializations)
	{
		values = (ItemValue[])innermostInitializations.Clone();
	}

	public ItemList(ItemValue innermostInitializations)
	{
		values = new ItemValue[1] { innermostInitializations };
	}
}
