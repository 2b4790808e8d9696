using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal sealed class NumericValue2 : AdapterBase
{
    private readonly NumberWrapper number;

    private readonly Collection collection;

    private readonly ChangeTracker tracker;

    /// <summary>
    /// This overload leaves collection and tracker at their default null values.
    /// </summary>
    public NumericValue2(IKeySource source)
    {
        number = NumberWrapper.From((object)source.GetKey());
    }

    public NumericValue2(int value)
    {
        number = NumberWrapper.From(value);
        collection = null;
        tracker = null;
    }

    public NumericValue2(int value, Collection collection)
    {
        number = NumberWrapper.From(value);
        this.collection = collection;
        tracker = null;
    }

    public NumericValue2(int value, Collection collection, TaggedValue tag)
    {
        number = NumberWrapper.From(value);
        this.collection = collection;
        tracker = tag;
    }

    public Org.BouncyCastle.Math.BigInteger Status
    {
        get
        {
            return number.Value;
        }
    }
}
