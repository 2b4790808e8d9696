using System;
using System.Collections.Generic;
using BigInteger = Org.BouncyCastle.Math.BigInteger;

internal sealed class FlagBox
{
    private readonly bool value;

    internal FlagBox(bool value)
    {
        this.value = value;
    }
}
