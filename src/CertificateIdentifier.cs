using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// An ASN.1 object: it is its own key, writes its DER encoding, and compares by that encoding.
/// A subclass that only holds fields encodes as a SEQUENCE of the ASN.1 values among them.
/// </summary>
internal abstract class CertificateIdentifier : AdapterBase
{
    public override CertificateIdentifier GetKey()
    {
        return this;
    }

    /// <summary>
    /// Writes the DER encoding (tag, length, contents).
    /// </summary>
    internal virtual void EncodeTo(Stream output)
    {
        WriteElement(output, 0x30, EncodeAll(FieldElements()));
    }

    public byte[] GetDerEncoded()
    {
        MemoryStream output = new MemoryStream();
        EncodeTo(output);
        return output.ToArray();
    }

    public virtual bool Matches(CertificateIdentifier other)
    {
        return other != null && (ReferenceEquals(this, other) || ArrayHelper.AreEqual(GetDerEncoded(), other.GetDerEncoded()));
    }

    public virtual int ComputeHashCode()
    {
        return ArrayHelper.ComputeHashCode(GetDerEncoded());
    }

    /// <summary>
    /// Writes one element: identifier octets (flags hold class and constructed bits, low-tag or
    /// high-tag form), DER length, contents.
    /// </summary>
    internal static void WriteElement(Stream output, int flags, int tagNo, byte[] contents)
    {
        if (tagNo < 31)
        {
            output.WriteByte((byte)(flags | tagNo));
        }
        else
        {
            output.WriteByte((byte)(flags | 31));
            List<byte> octets = new List<byte> { (byte)(tagNo & 0x7F) };
            for (int rest = tagNo >> 7; rest > 0; rest >>= 7)
            {
                octets.Insert(0, (byte)(rest & 0x7F | 0x80));
            }
            output.Write(octets.ToArray(), 0, octets.Count);
        }
        WriteLength(output, contents.Length);
        output.Write(contents, 0, contents.Length);
    }

    /// <summary>
    /// Writes a universal element whose identifier octet is given whole (0x30 for SEQUENCE).
    /// </summary>
    internal static void WriteElement(Stream output, int identifier, byte[] contents)
    {
        output.WriteByte((byte)identifier);
        WriteLength(output, contents.Length);
        output.Write(contents, 0, contents.Length);
    }

    /// <summary>
    /// Bytes that an element with this tag number and contents length takes in DER: identifier
    /// octets, length octets and contents.
    /// </summary>
    internal static int GetEncodedLength(int tagNo, int contentsLength)
    {
        int length = 1 + contentsLength;
        if (tagNo >= 31)
        {
            for (int rest = tagNo; rest > 0; rest >>= 7)
            {
                length++;
            }
        }
        length++;
        if (contentsLength >= 0x80)
        {
            for (int rest = contentsLength; rest > 0; rest >>= 8)
            {
                length++;
            }
        }
        return length;
    }

    internal static void WriteLength(Stream output, int length)
    {
        if (length < 0x80)
        {
            output.WriteByte((byte)length);
            return;
        }
        int size = 0;
        for (int rest = length; rest > 0; rest >>= 8)
        {
            size++;
        }
        output.WriteByte((byte)(0x80 | size));
        for (int shift = (size - 1) * 8; shift >= 0; shift -= 8)
        {
            output.WriteByte((byte)(length >> shift));
        }
    }

    /// <summary>
    /// The DER encodings of the elements, one after the other; null elements are left out.
    /// </summary>
    internal static byte[] EncodeAll(IEnumerable<AdapterBase> items)
    {
        MemoryStream output = new MemoryStream();
        foreach (AdapterBase item in items)
        {
            item?.GetKey()?.EncodeTo(output);
        }
        return output.ToArray();
    }
}
