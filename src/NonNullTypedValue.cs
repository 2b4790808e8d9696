/*
 * Pairs a type with a value. The type is required, while the value may be null.
 */
using System;

internal sealed class NonNullTypedValue : AdapterBase
{
    private readonly DataNode _type;
    private readonly AdapterBase _value;

    public NonNullTypedValue(DataNode type, AdapterBase value)
    {
        _type = type ?? throw new ArgumentNullException(StringTable.GetString(2071111364));
        _value = value;
    }
}
