using System;
using System.Collections.Generic;
using BigInteger = Org.BouncyCastle.Math.BigInteger;

internal sealed class ArgumentHolder
{
    private readonly ObjectIdentifier identifier;

    public ArgumentHolder(ObjectIdentifier identifier)
    {
        // A null identifier throws ArgumentNullException.
        this.identifier = identifier ?? throw new ArgumentNullException(StringTable.vqk(2071012869));
    }
}
