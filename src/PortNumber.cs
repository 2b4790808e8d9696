using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal sealed class PortNumber
{
    private readonly short value;

    public PortNumber(short value)
    {
        // The value is validated once here. Because the field is readonly, it stays valid
        // afterwards.
        if (!PortRules.IsValid(value))
        {
            throw new System.ArgumentException(StringTable.Get(2070976053), StringTable.Get(2070976463));
        }
        this.value = value;
    }
}
