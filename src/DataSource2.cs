using System;
using System.IO;

/// <summary>
/// An ASN.1 OCTET STRING holding its contents.
/// </summary>
internal abstract class DataSource2 : CertificateIdentifier
{
    /// <summary>
    /// The shared empty contents.
    /// </summary>
    internal static readonly byte[] izq = new byte[0];

    internal readonly byte[] contents;

    protected DataSource2(byte[] contents)
    {
        this.contents = contents ?? throw new ArgumentNullException(nameof(contents));
    }

    /// <summary>
    /// The contents themselves, not a copy.
    /// </summary>
    public byte[] GetBytes()
    {
        return contents;
    }

    public byte[] __n00247458d784b4a659ebaf18()
    {
        return contents;
    }

    public int __n2bb247831cd2ddd343a49c29()
    {
        return contents.Length;
    }

    public static DataSource2 GetInstance(object obj)
    {
        switch (obj)
        {
            case null:
                return null;
            case DataSource2 octets:
                return octets;
            case IPosition position when position.GetKey() is DataSource2 keyOctets:
                return keyOctets;
        }
        throw new ArgumentException("illegal object in GetInstance: " + obj.GetType().Name, nameof(obj));
    }

    /// <summary>
    /// The octet string inside a tagged object.
    /// </summary>
    public static DataSource2 FromReader(CertificateReader reader, bool declaredExplicit)
    {
        return GetInstance(reader.GetBaseObject(declaredExplicit, 0x04));
    }

    public override bool Matches(CertificateIdentifier other)
    {
        return other is DataSource2 octets && ArrayHelper.AreEqual(contents, octets.contents);
    }

    public override int ComputeHashCode()
    {
        return ArrayHelper.ComputeHashCode(contents);
    }

    public override string ToString()
    {
        return "#" + ByteCodec.ToHex(contents);
    }

    internal override void EncodeTo(Stream output)
    {
        WriteElement(output, 0x04, contents);
    }
}
