/*
 * Copies a collection of dlw values into items, keeps the value in single when there is exactly
 * one, and keeps the first value in first. It then passes writable to azvt.
 */
using System.Collections.Generic;

internal sealed partial class ItemGroup : IByteStore, IByteArrayWriter
{
    public readonly IList<dlw> items = new List<dlw>();

    private dlw single;

    private dlw first;

    private bool locked;

    public ItemGroup(ICollection<dlw> values, bool writable)
    {
        IEnumerator<dlw> enumerator = values.GetEnumerator();
        while (enumerator.MoveNext())
        {
            dlw current = enumerator.Current;
            items.Add(current);
        }

        if (values.Count == 1)
        {
            IEnumerator<dlw> enumerator2 = values.GetEnumerator();
            while (enumerator2.MoveNext())
            {
                dlw current2 = enumerator2.Current;
                single = current2;
            }
        }

        // On an empty collection, first stays default(dlw) instead of indexing an empty list.
        first = ((values.Count <= 0) ? default(dlw) : items[0]);
        azvt(writable);
    }
}
