using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal sealed class ItemSet : AdapterBase
{
    private readonly BaseWrapper2 items;

    public ItemSet(params ItemElement[] elements)
    {
        // The params overload passes the array straight to the resolver with no null check, unlike
        // the two overloads below.
        items = FilterResolver.Create(elements);
    }

    public ItemSet(System.Collections.Generic.IEnumerable<ItemElement> elements)
    {
        if (elements == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2071188143));
        }
        items = FilterResolver.Create(NameCollection.ToArray((System.Collections.Generic.IEnumerable<AdapterBase>)elements));
    }

    public ItemSet(System.Collections.Generic.IReadOnlyCollection<ItemElement> elements)
    {
        if (elements == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2071188058));
        }
        items = FilterResolver.Create((System.Collections.Generic.IReadOnlyCollection<AdapterBase>)elements);
    }

    /// <summary>
    /// Encodes as the sequence of its elements itself.
    /// </summary>
    public override CertificateIdentifier GetKey()
    {
        return items;
    }
}
