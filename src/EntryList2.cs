/*
 * Holds a private list of TokenKey entries that the constructor leaves empty.
 */
using System;
using System.Collections.Generic;
using BigInteger = Org.BouncyCastle.Math.BigInteger;

internal sealed class EntryList2
{
    private readonly List<TokenKey> entries = new List<TokenKey>();
    public EntryList2() { }
}
