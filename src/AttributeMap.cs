/*
 * Sorted string-keyed map of register maps. Clone builds a new map with the same keys, but the
 * RegisterMap values are shared, not copied.
 */
using System;
using System.Collections.Generic;

public sealed class AttributeMap : SortedDictionary<string, RegisterMap>, ICloneable
{
    public object Clone()
    {
        AttributeMap copy = new AttributeMap();
        foreach (KeyValuePair<string, RegisterMap> pair in this)
        {
            copy[pair.Key] = pair.Value;
        }
        return copy;
    }
}
