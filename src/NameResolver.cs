/*
 * Holds an array of name entries that is copied both in the constructor and in GetNames, so
 * callers cannot replace its elements. GetInstance accepts null, an existing resolver, or a
 * position whose key is a sequence, and turns each element of the sequence into an entry. Anything
 * else raises ArgumentException. Resolve is another name for GetInstance. Create first reads the
 * tagged object's base with tag 0x30.
 */
using System;
using System.Text;

internal sealed partial class NameResolver : AdapterBase
{
    private readonly FilterFactory[] entries;

    public NameResolver(FilterFactory entry)
    {
        entries = new FilterFactory[] { entry ?? throw new ArgumentNullException(StringTable.Get(2071158653)) };
    }

    public NameResolver(FilterFactory[] entries)
    {
        // Rejects a null array, or one with any null element, before copying.
        if (ArrayHelper.IsNullOrContainsNull(entries))
        {
            throw new ArgumentNullException(StringTable.Get(2071158632), StringTable.Get(2071170223));
        }
        this.entries = CopyEntries(entries);
    }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder(StringTable.Get(2071158546));
        builder.AppendLine();
        foreach (FilterFactory entry in entries)
        {
            builder.Append(StringTable.Get(2071152813)).Append(entry).AppendLine();
        }
        return builder.ToString();
    }

    private static FilterFactory[] CopyEntries(FilterFactory[] entries)
    {
        return (FilterFactory[])entries.Clone();
    }

    public int Count()
    {
        return entries.Length;
    }

    public FilterFactory[] GetNames()
    {
        return (FilterFactory[])entries.Clone();
    }

    /// <summary>
    /// The names from a sequence of general names.
    /// </summary>
    public static NameResolver GetInstance(object obj)
    {
        switch (obj)
        {
            case null:
                return null;
            case NameResolver resolver:
                return resolver;
            // Each element is converted with FilterFactory.GetInstance, keeping its order.
            case IPosition position when position.GetKey() is BaseWrapper2 sequence:
                FilterFactory[] names = new FilterFactory[sequence.Count];
                for (int i = 0; i < names.Length; i++)
                {
                    names[i] = FilterFactory.GetInstance(sequence[i]);
                }
                return new NameResolver(names);
        }
        // Reached for any object not matched above, including a position whose key is not a
        // sequence.
        throw new ArgumentException("illegal object in GetInstance: " + obj.GetType().Name, nameof(obj));
    }

    public static NameResolver Resolve(object obj) => GetInstance(obj);

    /// <summary>
    /// The names inside a tagged object.
    /// </summary>
    public static NameResolver Create(CertificateReader reader, bool declaredExplicit)
    {
        return GetInstance(reader.GetBaseObject(declaredExplicit, 0x30));
    }
}
