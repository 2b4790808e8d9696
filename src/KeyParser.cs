/*
 * An ordered collection of AdapterBase items that encodes itself as a DER SET. Constructors take
 * nothing, one item, an array or a NameCollection, and the array and collection forms can sort a
 * copy by DER encoding. Indexing, Count and enumeration read the Items array directly. GetInstance
 * accepts a set, or a position whose key is a set, and returns it as a KeyParser.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

internal abstract partial class KeyParser : CertificateIdentifier, IReadOnlyCollection<AdapterBase>
{
    internal readonly AdapterBase[] Items;
    internal VersionedItem[] Groups;

    protected internal KeyParser()
    {
        Items = NameCollection.EmptyItems;
        Groups = null;
    }

    protected internal KeyParser(AdapterBase item)
    {
        // A null item is refused, so this path never puts null into Items.
        if (item == null)
        {
            throw new ArgumentNullException(StringTable.GetString(2071170523));
        }
        Items = new AdapterBase[] { item };
        Groups = null;
    }

    protected internal KeyParser(AdapterBase[] items, bool sort)
    {
        if (ArrayHelper.IsNullOrHasNull(items))
        {
            throw new ArgumentNullException(StringTable.GetString(2071170518), StringTable.GetString(2071170223));
        }
        // The array is copied before sorting, because BuildGroups reorders in place and the
        // caller's array must stay as given.
        AdapterBase[] copy = NameCollection.Copy(items);
        VersionedItem[] groups = null;
        // A single item needs no ordering.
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
        if (sort && names.Count > 1)
        {
            // Sorting works on a fresh copy, while the unsorted path takes the collection's items
            // as they are.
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

    protected internal KeyParser(bool shared, AdapterBase[] items)
    {
        // Takes the array as given, with no null check and no copy.
        Items = items;
        Groups = null;
    }

    public virtual IEnumerator<AdapterBase> GetEnumerator()
    {
        return ((IEnumerable<AdapterBase>)Items).GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public virtual AdapterBase this[int index]
    {
        get { return Items[index]; }
    }

    public virtual int Count
    {
        get { return Items.Length; }
    }

    public override string ToString()
    {
        return SelectIterators.ToCollectionString<AdapterBase>(Items);
    }

    /// <summary>
    /// Puts the items into DER order, ascending by their encodings (the array is sorted in
    /// place). No separate encodings are kept, so the result is null.
    /// </summary>
    private static VersionedItem[] BuildGroups(AdapterBase[] items)
    {
        byte[][] encodings = Array.ConvertAll(items, item => item.GetKey().GetDerEncoded());
        // Sorts the items in step with their encodings, so each item stays paired with its own
        // key.
        Array.Sort(encodings, items, Comparer<byte[]>.Create(CompareEncodings));
        return null;
    }

    private static int CompareEncodings(byte[] a, byte[] b)
    {
        // Compares byte by byte as unsigned values, and when one array is a prefix of the other
        // the shorter comes first. Example: {02 01} against {02 01 00} returns -1, and {80} sorts
        // after {7F}.
        for (int i = 0; i < a.Length && i < b.Length; i++)
        {
            if (a[i] != b[i])
            {
                return a[i].CompareTo(b[i]);
            }
        }
        return a.Length.CompareTo(b.Length);
    }

    /// <summary>
    /// A SET: the elements' encodings in ascending order, as DER requires.
    /// </summary>
    internal override void EncodeTo(Stream output)
    {
        // Sorting again here keeps the output in DER order even when the set was built unsorted.
        byte[][] encodings = Array.ConvertAll(Items, item => item.GetKey().GetDerEncoded());
        Array.Sort(encodings, Comparer<byte[]>.Create(CompareEncodings));
        MemoryStream contents = new MemoryStream();
        foreach (byte[] encoding in encodings)
        {
            contents.Write(encoding, 0, encoding.Length);
        }
        // 0x31 is the constructed SET tag, and the contents are the sorted encodings joined end to
        // end.
        WriteElement(output, 0x31, contents.ToArray());
    }

    public static KeyParser GetInstance(object obj)
    {
        switch (obj)
        {
            // Null maps to null rather than throwing.
            case null:
                return null;
            case KeyParser set:
                return set;
            // A position, such as an enumerator over a set, is unwrapped through its key.
            case IPosition position when position.GetKey() is KeyParser keySet:
                return keySet;
        }
        throw new ArgumentException("illegal object in GetInstance: " + obj.GetType().Name, nameof(obj));
    }

    public static KeyParser obg(object obj) => GetInstance(obj);

    public static KeyParser Parse(object obj) => GetInstance(obj);

    internal sealed class EmptyHolder : ValueProvider
    {
        /// <summary>
        /// One shared empty provider instance.
        /// </summary>
        internal static readonly ValueProvider Empty = new EmptyHolder();
    }

    private sealed class Enumerator2 : EnumeratorBase2, IPosition
    {
        private readonly KeyParser _owner;
        private int _index;

        public Enumerator2(KeyParser owner)
        {
            _owner = owner;
            _index = 0;
        }

        public IPosition NextElement()
        {
            // Returns the items in order, then null once every item has been handed out. The index
            // only moves forward.
            return _index < _owner.Items.Length ? _owner.Items[_index++] : null;
        }

        public CertificateIdentifier GetKey()
        {
            return _owner;
        }
    }
}
