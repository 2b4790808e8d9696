using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A growable list of ASN.1 elements, gathered before a sequence or set is built from them.
/// </summary>
internal sealed class NameCollection : IReadOnlyCollection<AdapterBase>
{
    internal static readonly AdapterBase[] EmptyItems = new AdapterBase[0];

    private readonly List<AdapterBase> items;

    public NameCollection()
    {
        items = new List<AdapterBase>();
    }

    public NameCollection(int capacity)
    {
        items = new List<AdapterBase>(capacity);
    }

    public int Count => items.Count;

    public AdapterBase this[int index] => items[index];

    public IEnumerator<AdapterBase> GetEnumerator()
    {
        return items.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public void Add(AdapterBase element)
    {
        items.Add(element ?? throw new ArgumentNullException(nameof(element)));
    }

    /// <summary>
    /// The elements as an array; the shared empty array when there are none.
    /// </summary>
    public AdapterBase[] GetItems()
    {
        return items.Count == 0 ? EmptyItems : items.ToArray();
    }

    public AdapterBase[] CopyItems()
    {
        return items.Count == 0 ? EmptyItems : items.ToArray();
    }

    public static AdapterBase[] Copy(AdapterBase[] elements)
    {
        return elements.Length == 0 ? EmptyItems : (AdapterBase[])elements.Clone();
    }

    /// <summary>
    /// The elements as a new array.
    /// </summary>
    public static AdapterBase[] yzm<T>(IEnumerable<T> elements) where T : AdapterBase => ToArray(elements);

    public static AdapterBase[] ToArray(IEnumerable<AdapterBase> elements)
    {
        NameCollection collection = FromEnumerable(elements);
        return collection.GetItems();
    }

    public static NameCollection FromEnumerable(IEnumerable<AdapterBase> elements)
    {
        NameCollection collection = new NameCollection();
        foreach (AdapterBase element in elements)
        {
            collection.Add(element);
        }
        return collection;
    }

    public static NameCollection ToCollection(IEnumerable<AdapterBase> elements) => FromEnumerable(elements);
}
