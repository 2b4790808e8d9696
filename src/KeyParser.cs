using System;
using System.Collections.Generic;

internal abstract partial class KeyParser : CertificateIdentifier, IReadOnlyCollection<AdapterBase>
{
    internal readonly AdapterBase[] Items;
    internal VersionedItem[] Groups;

    /// <summary>
    /// Shares the common empty array instead of allocating one per instance.
    /// </summary>
    protected internal KeyParser()
    {
        Items = NameCollection.EmptyItems;
        Groups = null;
    }

    protected internal KeyParser(AdapterBase item)
    {
        if (item == null)
        {
            throw new ArgumentNullException(StringTable.GetString(2071170523));
        }
        Items = new AdapterBase[] { item };
        Groups = null;
    }

    /// <summary>
    /// Rejects a null array or any null element. Items holds a copy, so later edits to the caller's
    /// array do not reach it.
    /// </summary>
    protected internal KeyParser(AdapterBase[] items, bool sort)
    {
        if (ArrayHelper.IsNullOrHasNull(items))
        {
            throw new ArgumentNullException(StringTable.GetString(2071170518), StringTable.GetString(2071170223));
        }
        AdapterBase[] copy = NameCollection.Copy(items);
        VersionedItem[] groups = null;
        // Groups is built only for sorting with two or more items. Otherwise it stays null.
        if (sort && copy.Length > 1)
        {
            groups = BuildGroups(copy);
        }
        Items = copy;
        Groups = groups;
    }

    protected internal KeyParser(NameCollection names, bool sort)
    {
        if (names == null)
        {
            throw new ArgumentNullException(StringTable.GetString(2071170509));
        }
        AdapterBase[] items;
        VersionedItem[] groups;
        // Only the sorting path takes CopyItems before BuildGroups. Unsorted or single-item input
        // uses GetItems.
        if (sort && names.Count > 1)
        {
            items = names.CopyItems();
            groups = BuildGroups(items);
        }
        else
        {
            items = names.GetItems();
            groups = null;
        }
        Items = items;
        Groups = groups;
    }

    /// <summary>
    /// Stores the array as given, with no null check and no copy. The shared flag is not read.
    /// </summary>
    protected internal KeyParser(bool shared, AdapterBase[] items)
    {
        Items = items;
        Groups = null;
    }

    public virtual IEnumerator<AdapterBase> GetEnumerator()
    {
        return ((IEnumerable<AdapterBase>)Items).GetEnumerator();
    }

    public virtual AdapterBase this[int index]
    {
        get { return Items[index]; }
    }

    /// <summary>
    /// The count is the array length. Indexing past it throws from the array itself.
    /// </summary>
    public virtual int Count
    {
        get { return Items.Length; }
    }

    public override string ToString()
    {
        return SelectIterators.ToCollectionString<AdapterBase>(Items);
    }

    internal sealed class EmptyHolder : ValueProvider
    {
        /// <summary>
        /// Single instance shared by every caller.
        /// </summary>
        internal static readonly ValueProvider Empty = new EmptyHolder();
    }

    private sealed class Enumerator2 : EnumeratorBase2, IPosition
    {
        private readonly KeyParser _owner;
        private int _index;

        /// <summary>
        /// Enumeration starts at index zero of the owner's items.
        /// </summary>
        public Enumerator2(KeyParser owner)
        {
            _owner = owner;
            _index = 0;
        }
    }
}
