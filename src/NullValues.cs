using System.IO;

/// <summary>
/// The ASN.1 NULL: one shared instance, encoded as 05 00.
/// </summary>
internal sealed class NullValues : CertificateIdentifier
{
    public static readonly NullValues Instance = new NullValues();
    public static readonly NullValues jzq = Instance;
    public static readonly NullValues Default = Instance;

    private NullValues()
    {
    }

    public override bool Matches(CertificateIdentifier other)
    {
        return other is NullValues;
    }

    public override int ComputeHashCode()
    {
        return -1;
    }

    public override string ToString()
    {
        return "NULL";
    }

    internal override void EncodeTo(Stream output)
    {
        WriteElement(output, 0x05, DataSource2.izq);
    }
}
