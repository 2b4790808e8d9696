/// <summary>
/// Holds an item array with no nulls. The array form rejects a null array or any null element and
/// stores the array uncopied; the single-item form wraps one non-null item.
/// </summary>
internal sealed class ItemSequence : AdapterBase {
    private readonly SequenceItem[] items;
    public ItemSequence(SequenceItem[] items) {
        if (ArrayHelper.IsNullOrContainsNull(items)) {
            throw new System.ArgumentNullException(StringTable.Get(2071194674), StringTable.Get(2071170223));
        }
        this.items = items;
    }
    public ItemSequence(SequenceItem item) {
        items = new SequenceItem[]{item ?? throw new System.ArgumentNullException(StringTable.Get(2071194665))};
    }
}
