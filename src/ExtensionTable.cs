/*
 * Stores extensions by DataNode identifier, each paired with its criticality and value, plus a
 * list that keeps their order. The private constructor parses entries of a sequence; the public
 * ones take an ordering with a dictionary or with a positional list. The static identifiers are
 * fixed when the type is initialized.
 */
using System;
using System.Collections.Generic;

internal sealed class ExtensionTable : AdapterBase
{
    /// <summary>
    /// The order of identifiers as given, kept separately from the dictionary, which holds the
    /// criticality and value for each one.
    /// </summary>
    private readonly List<DataNode> ordering;
    private readonly Dictionary<DataNode, ValueWrapper> extensions = new Dictionary<DataNode, ValueWrapper>();

    /// <summary>
    /// Each entry is either [id, value] or [id, flag, value]. It is critical only with three
    /// elements and a true flag, and the value is always the last element. Counts other than 2 or 3
    /// throw with the count, and a repeated id throws with the id.
    /// </summary>
    private ExtensionTable(BaseWrapper2 sequence)
    {
        ordering = new List<DataNode>();
        foreach (AdapterBase element in sequence)
        {
            BaseWrapper2 entry = BaseWrapper2.GetInstance(element);
            if (entry.Count < 2 || entry.Count > 3)
            {
                throw new ArgumentException(StringTable.Get(2071175043) + entry.Count.ToString());
            }
            DataNode oid = DataNode.GetInstance(entry[0]);
            bool isCritical = entry.Count == 3 && FlagState.GetInstance(entry[1]).IsTrue();
            DataSource2 value = DataSource2.GetInstance(entry[entry.Count - 1]);
            if (extensions.ContainsKey(oid))
            {
                throw new ArgumentException(StringTable.Get(2071158298) + oid?.ToString());
            }
            extensions.Add(oid, new ValueWrapper(isCritical, value));
            ordering.Add(oid);
        }
    }

    /// <summary>
    /// A null ordering takes the dictionary's key order. Given an ordering, only its ids are
    /// copied, each looked up in values, and values keys absent from it are dropped. A repeated id
    /// makes Add throw.
    /// </summary>
    public ExtensionTable(IList<DataNode> ordering, IDictionary<DataNode, ValueWrapper> values)
    {
        if (ordering == null)
        {
            this.ordering = new List<DataNode>(values.Keys);
        }
        else
        {
            this.ordering = new List<DataNode>(ordering);
        }
        foreach (DataNode oid in this.ordering)
        {
            extensions.Add(oid, values[oid]);
        }
    }

    /// <summary>
    /// Pairs ids with values by position, so values must be at least as long as ordering; extra
    /// values are ignored and a repeated id makes Add throw.
    /// </summary>
    public ExtensionTable(IList<DataNode> ordering, IList<ValueWrapper> values)
    {
        this.ordering = new List<DataNode>(ordering);
        int index = 0;
        foreach (DataNode oid in this.ordering)
        {
            extensions.Add(oid, values[index++]);
        }
    }

    public static readonly DataNode ExtensionIdentifier01 = new DataNode(StringTable.Get(2071109895));
    public static readonly DataNode ExtensionIdentifier02 = new DataNode(StringTable.Get(2071109942));
    public static readonly DataNode ExtensionIdentifier03 = new DataNode(StringTable.Get(2071109926));
    public static readonly DataNode ExtensionIdentifier04 = new DataNode(StringTable.Get(2071113430));
    public static readonly DataNode ExtensionIdentifier05 = new DataNode(StringTable.Get(2071113414));
    public static readonly DataNode ExtensionIdentifier06 = new DataNode(StringTable.Get(2071113462));
    public static readonly DataNode ExtensionIdentifier07 = new DataNode(StringTable.Get(2071113446));
    public static readonly DataNode ExtensionIdentifier08 = new DataNode(StringTable.Get(2071113366));
    public static readonly DataNode ExtensionIdentifier09 = new DataNode(StringTable.Get(2071113350));
    public static readonly DataNode ExtensionIdentifier10 = new DataNode(StringTable.Get(2071113398));
    public static readonly DataNode ExtensionIdentifier11 = new DataNode(StringTable.Get(2071113382));
    public static readonly DataNode ExtensionIdentifier12 = new DataNode(StringTable.Get(2071113302));
    public static readonly DataNode ExtensionIdentifier13 = new DataNode(StringTable.Get(2071113286));
    public static readonly DataNode ExtensionIdentifier14 = new DataNode(StringTable.Get(2071113334));
    public static readonly DataNode ExtensionIdentifier15 = new DataNode(StringTable.Get(2071113318));
    public static readonly DataNode ExtensionIdentifier16 = new DataNode(StringTable.Get(2071113238));
    public static readonly DataNode ExtensionIdentifier17 = new DataNode(StringTable.Get(2071113222));
    public static readonly DataNode ExtensionIdentifier18 = new DataNode(StringTable.Get(2071113270));
    public static readonly DataNode ExtensionIdentifier19 = new DataNode(StringTable.Get(2071113254));
    public static readonly DataNode ExtensionIdentifier20 = new DataNode(StringTable.Get(2071113686));
    public static readonly DataNode ExtensionIdentifier21 = new DataNode(StringTable.Get(2071113670));
    public static readonly DataNode ExtensionIdentifier22 = new DataNode(StringTable.Get(2071113718));
    public static readonly DataNode ExtensionIdentifier23 = new DataNode(StringTable.Get(2071113702));
    /// <summary>
    /// Identifiers 24 to 29 are branches of Resources2.GroupFChild1, and 31 is that class's own
    /// GroupFChild1Child instance.
    /// </summary>
    public static readonly DataNode ExtensionIdentifier24 = Resources2.GroupFChild1.Branch(StringTable.Get(2071172322));
    public static readonly DataNode ExtensionIdentifier25 = Resources2.GroupFChild1.Branch(StringTable.Get(2071172274));
    public static readonly DataNode ExtensionIdentifier26 = Resources2.GroupFChild1.Branch(StringTable.Get(2071172170));
    public static readonly DataNode ExtensionIdentifier27 = Resources2.GroupFChild1.Branch(StringTable.Get(2071172162));
    public static readonly DataNode ExtensionIdentifier28 = Resources2.GroupFChild1.Branch(StringTable.Get(2071172107));
    public static readonly DataNode ExtensionIdentifier29 = Resources2.GroupFChild1.Branch(StringTable.Get(2071172096));
    public static readonly DataNode ExtensionIdentifier30 = new DataNode(StringTable.Get(2071113622));
    public static readonly DataNode ExtensionIdentifier31 = Resources2.GroupFChild1Child;
    public static readonly DataNode ExtensionIdentifier32 = new DataNode(StringTable.Get(2071113606));
    public static readonly DataNode ExtensionIdentifier33 = new DataNode(StringTable.Get(2071113654));
    public static readonly DataNode ExtensionIdentifier34 = new DataNode(StringTable.Get(2071113638));
    public static readonly DataNode ExtensionIdentifier35 = new DataNode(StringTable.Get(2071113558));
    public static readonly DataNode ExtensionIdentifier36 = new DataNode(StringTable.Get(2071113542));
    public static readonly DataNode ExtensionIdentifier37 = new DataNode(StringTable.Get(2071113590));
}
