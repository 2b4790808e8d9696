/*
 * Presents an existing list through ListBase. Every member shown here only reads, forwarding to
 * the wrapped list. Because the list is held by reference, later changes to it show through the
 * wrapper. Out-of-range indexes and copy errors come from the wrapped list. A null list is
 * rejected when the wrapper is built.
 */
using System;
using System.Collections.Generic;

internal sealed class ReadOnlyListWrapper<T> : ListBase<T>
{
    private readonly IList<T> _items;

    internal ReadOnlyListWrapper(IList<T> items)
    {
        if (items == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071002228));
        }
        _items = items;
    }

    public override int Count
    {
        get { return _items.Count; }
    }

    public override bool Contains(T item)
    {
        return _items.Contains(item);
    }

    public override void CopyTo(T[] array, int index)
    {
        _items.CopyTo(array, index);
    }

    public override IEnumerator<T> GetEnumerator()
    {
        return _items.GetEnumerator();
    }

    public override int IndexOf(T item)
    {
        return _items.IndexOf(item);
    }

    protected override T ItemAt(int index)
    {
        return _items[index];
    }
}
