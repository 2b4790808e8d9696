/// <summary>
/// Fills every slot of Items with its own new ShortTable, so no slot is null; a count of zero gives
/// an empty array.
/// </summary>
internal sealed class ItemPool3
{
    internal readonly ShortTable[] Items;

    internal ItemPool3(int count)
    {
        Items = new ShortTable[count];
        for (int i = 0; i < count; i++)
        {
            Items[i] = new ShortTable();
        }
    }
}
