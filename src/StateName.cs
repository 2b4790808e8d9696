using System.IO;

/// <summary>
/// A revocation reason: an ASN.1 ENUMERATED value.
/// </summary>
internal sealed class StateName : CertificateIdentifier
{
    private readonly int value;

    public StateName(int value)
    {
        if (value < 0)
        {
            throw new System.ArgumentException("enumerated must be non-negative", nameof(value));
        }
        this.value = value;
    }

    public int IntValue()
    {
        return value;
    }

    public override bool Matches(CertificateIdentifier other)
    {
        return other is StateName state && state.value == value;
    }

    public override int ComputeHashCode()
    {
        return value;
    }

    public override string ToString()
    {
        return value.ToString();
    }

    internal override void EncodeTo(Stream output)
    {
        WriteElement(output, 0x0A, Org.BouncyCastle.Math.BigInteger.ValueOf(value).ToByteArray());
    }
}
