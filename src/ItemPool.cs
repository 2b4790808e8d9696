/// <summary>
/// Creates settings.GetCount() worker items up front, each built from the same settings and size. A
/// count of 0 gives an empty pool.
/// </summary>
internal sealed class ItemPool
{
    private readonly WorkerItem[] items;

    public ItemPool(PoolSettings settings)
    {
        int count = settings.GetCount();
        int size = settings.GetSize();
        items = new WorkerItem[count];
        for (int i = 0; i < count; i++)
            items[i] = new WorkerItem(settings, size);
    }
}
