/*
 * Pairs a type with a value, both required and both exposed read-only.
 */
using System;

internal sealed class TypedValue2 : AdapterBase
{
    private readonly DataNode _type;
    private readonly AdapterBase _value;

    public TypedValue2(DataNode type, AdapterBase value)
    {
        _type = type ?? throw new ArgumentNullException(StringTable.GetString(2071156258));
        // Unlike NonNullTypedValue, this type throws when the value is missing.
        _value = value ?? throw new ArgumentNullException(StringTable.GetString(2071156697));
    }

    public DataNode Type
    {
        get { return _type; }
    }

    public AdapterBase Value
    {
        get { return _value; }
    }
}
