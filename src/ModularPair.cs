using System;
using System.Collections.Generic;
using BigInteger = Org.BouncyCastle.Math.BigInteger;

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
