/*
 * A key whose equality and hash come only from an integer tag and a BouncyCastle BigInteger value.
 * The buffer and size are handed to the base class and play no part in either. Two keys are equal
 * only when both tag and value match.
 */
using Org.BouncyCastle.Math;

internal sealed class BigIntegerKey2 : KeyBase
{
    private readonly BigInteger _value;
    private readonly int _tag;

    public BigIntegerKey2(BigInteger value, KeyBuffer buffer, int size, int tag) : base(buffer, size)
    {
        _value = value;
        _tag = tag;
    }

    public override bool Equals(object obj)
    {
        BigIntegerKey2 other = obj as BigIntegerKey2;
        if (other == null)
        {
            return false;
        }
        return _tag == other._tag && _value.Equals(other._value);
    }

    public override int GetHashCode()
    {
        return _tag.GetHashCode() ^ _value.GetHashCode();
    }
}
