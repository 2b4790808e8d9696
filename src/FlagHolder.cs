using System;
using System.Collections.Generic;
using BigInteger = Org.BouncyCastle.Math.BigInteger;

internal sealed class FlagHolder
{
    private int value;

    internal FlagHolder(int value)
    {
        this.value = value;
    }

    internal static readonly int DefaultMask = 33023;
}
