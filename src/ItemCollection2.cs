using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal sealed class ItemCollection2 : ItemCollectionBase
{
    private static readonly System.Collections.Generic.List<BigIntegerPair> defaultPairs;

    protected readonly System.Collections.Generic.IList<BigIntegerPair> items;

    /// <summary>
    /// The seven default pairs are built once per process and kept in this order.
    /// </summary>
    static ItemCollection2()
    {
        defaultPairs = new System.Collections.Generic.List<BigIntegerPair>();
        defaultPairs.Add(KeyPairs.PrimaryKeyPair);
        defaultPairs.Add(KeyPairs.SecondaryKeyPair);
        defaultPairs.Add(KeyPairs.TertiaryKeyPair);
        defaultPairs.Add(KeyPairs.QuaternaryKeyPair);
        defaultPairs.Add(KeyPairs.QuinaryKeyPair);
        defaultPairs.Add(KeyPairs.SenaryKeyPair);
        defaultPairs.Add(KeyPairs.SeptenaryKeyPair);
    }

    public ItemCollection2(System.Collections.Generic.IList<BigIntegerPair> pairs)
    {
        // The pairs are copied into a new list, so later changes to the caller's list are not
        // seen. A null list makes the List constructor throw ArgumentNullException.
        items = new System.Collections.Generic.List<BigIntegerPair>((System.Collections.Generic.IEnumerable<BigIntegerPair>)pairs);
    }
}
