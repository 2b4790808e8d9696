/*
 * Exposes a sequence only as IEnumerable<T>. Both enumerators come straight from the wrapped
 * sequence, which must not be null.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed class EnumerableWrapper<T> : IEnumerable<T>
{
    private readonly IEnumerable<T> _items;

    internal EnumerableWrapper(IEnumerable<T> items)
    {
        if (items == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071002199));
        }
        _items = items;
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return _items.GetEnumerator();
    }

    public IEnumerator<T> GetEnumerator()
    {
        return _items.GetEnumerator();
    }
}
