using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal sealed class CombinedSet : AdapterBase
{
    private readonly BaseWrapper2 primary;

    private readonly BaseWrapper2 secondary;

    public CombinedSet(SourceWrapper2[] sources, params ElementBase[] elements)
    {
        // This overload does no null check of its own. A null elements array goes to
        // CreateOptional, while the other overloads leave secondary null instead.
        primary = FilterResolver.Create(sources);
        secondary = FilterResolver.CreateOptional(elements);
    }

    public CombinedSet(System.Collections.Generic.IEnumerable<SourceWrapper2> sources, System.Collections.Generic.IEnumerable<ElementBase> elements)
    {
        if (sources == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2071187530));
        }
        // The enumerable is copied to an array before the resolver sees it. Later changes to the
        // caller's sequence do not reach primary.
        primary = FilterResolver.Create(NameCollection.ToArray((System.Collections.Generic.IEnumerable<AdapterBase>)sources));
        // When elements is null, secondary stays null, so readers of secondary must allow for
        // that.
        if (elements != null)
        {
            secondary = FilterResolver.Create(NameCollection.ToArray((System.Collections.Generic.IEnumerable<AdapterBase>)elements));
        }
    }

    public CombinedSet(System.Collections.Generic.IReadOnlyCollection<SourceWrapper2> sources, System.Collections.Generic.IReadOnlyCollection<ElementBase> elements)
    {
        if (sources == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2071187521));
        }
        // Arguments such as List<T> satisfy both collection overloads. C# picks this
        // IReadOnlyCollection overload as the more specific one, so the collection is passed on
        // without the array copy made above.
        primary = FilterResolver.Create((System.Collections.Generic.IReadOnlyCollection<AdapterBase>)sources);
        if (elements != null)
        {
            secondary = FilterResolver.Create((System.Collections.Generic.IReadOnlyCollection<AdapterBase>)elements);
        }
    }
}
