using System;
using System.Collections.Generic;
using BigInteger = Org.BouncyCastle.Math.BigInteger;

internal sealed class EntryList2
{
    private readonly List<TokenKey> entries = new List<TokenKey>();
    public EntryList2() { }
}

internal sealed class VersionedKeyRing : AdapterBase
{
    private readonly NumberWrapper version;
    private readonly DataSource2 V;
    private readonly DataSource2 W;
    private readonly KeyPairHolder2 Curve;
    public VersionedKeyRing(int version, byte[] v, byte[] w, KeyPairHolder2 curve)
    {
        // The version is kept wrapped; Version unwraps it on every read.
        this.version = NumberWrapper.zvd(version);
        this.V = DefaultProvider.nzj(v);
        this.W = DefaultProvider.nzj(w);
        this.Curve = curve;
    }

    public int Version => version.zve();
}

internal sealed class ModularPair : EncoderBase, IDisplayLabel
{
    private readonly NonNegativeInteger value;
    private readonly NonNegativeInteger first;
    private readonly NonNegativeInteger second;
    private readonly NonNegativeInteger inverse;
    private readonly BigInteger firstRemainder;
    private readonly BigInteger secondRemainder;
    private readonly BigInteger combined;

    /// <summary>
    /// Reads four integers in the fixed order value, first, second, inverse and derives the rest.
    /// Unlike the other constructor, it does not enforce first &lt; second.
    /// </summary>
    public ModularPair(PacketReader reader)
    {
        this.value = new NonNegativeInteger(reader);
        this.first = new NonNegativeInteger(reader);
        this.second = new NonNegativeInteger(reader);
        this.inverse = new NonNegativeInteger(reader);
        // Each remainder reduces value modulo one less than the factor, e.g. value 17 with first 5
        // gives 17 mod 4 = 1.
        this.firstRemainder = this.value.Value.Remainder(this.first.Value.Subtract(BigInteger.One));
        this.secondRemainder = this.value.Value.Remainder(this.second.Value.Subtract(BigInteger.One));
        this.combined = ByteSequence.zuq(this.first.Value, this.second.Value);
    }

    public ModularPair(BigInteger value, BigInteger first, BigInteger second)
    {
        // Ensures first < second: equal inputs throw, and a larger first is swapped.
        int order = first.CompareTo(second);
        if (order >= 0)
        {
            if (order == 0)
                throw new ArgumentException(StringTable.vqk(2071128217));

            BigInteger swap = first;
            first = second;
            second = swap;
        }

        this.value = new NonNegativeInteger(value);
        this.first = new NonNegativeInteger(first);
        this.second = new NonNegativeInteger(second);
        // Computed after the swap with the arguments as (second, first), so it depends on the
        // ordering above.
        this.inverse = new NonNegativeInteger(ByteSequence.zuq(second, first));
        this.firstRemainder = value.Remainder(first.Subtract(BigInteger.One));
        this.secondRemainder = value.Remainder(second.Subtract(BigInteger.One));
        this.combined = ByteSequence.zuq(first, second);
    }

    internal override void Encode(System.IO.Stream output)
    {
        value.Encode(output);
        first.Encode(output);
        second.Encode(output);
        inverse.Encode(output);
    }
}

internal sealed class FlagHolder
{
    private int value;

    internal FlagHolder(int value)
    {
        this.value = value;
    }

    internal static readonly int DefaultMask = 33023;
}

internal sealed class FlagBox
{
    private readonly bool value;

    internal FlagBox(bool value)
    {
        this.value = value;
    }
}

internal sealed class ArgumentHolder
{
    private readonly ObjectIdentifier identifier;

    public ArgumentHolder(ObjectIdentifier identifier)
    {
        // A null identifier throws ArgumentNullException.
        this.identifier = identifier ?? throw new ArgumentNullException(StringTable.vqk(2071012869));
    }
}
