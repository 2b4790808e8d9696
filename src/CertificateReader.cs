using System;
using System.IO;

/// <summary>
/// An ASN.1 tagged object: a tag class and number over one element, tagged explicitly (the
/// element's own encoding inside) or implicitly (the element's tag replaced).
/// </summary>
internal abstract class CertificateReader : CertificateIdentifier
{
    internal const int ContextSpecific = 0x80;

    internal readonly bool IsExplicitTagging;
    internal readonly int TagClass;
    internal readonly int TagNo;
    internal readonly AdapterBase BaseObject;

    protected CertificateReader(bool isExplicit, int tagClass, int tagNo, AdapterBase obj)
    {
        // A CHOICE cannot be tagged implicitly: its own tag tells which alternative it is.
        IsExplicitTagging = isExplicit || obj is ICertificateStore;
        TagClass = tagClass;
        TagNo = tagNo;
        BaseObject = obj ?? throw new ArgumentNullException(nameof(obj));
    }

    public int GetTagNumber()
    {
        return TagNo;
    }

    public int __n6dafbedd1f5eb91621510b05()
    {
        return TagNo;
    }

    public int GetVersion()
    {
        return TagNo;
    }

    public bool HasTag(int tagNo)
    {
        return TagClass == ContextSpecific && TagNo == tagNo;
    }

    /// <summary>
    /// True for a context-specific tag.
    /// </summary>
    public bool ayor()
    {
        return TagClass == ContextSpecific;
    }

    /// <summary>
    /// The tagged element. Explicit tagging must have been used where the caller declares it.
    /// </summary>
    internal AdapterBase GetBaseObject(bool declaredExplicit, int universalTag)
    {
        if (declaredExplicit && !IsExplicitTagging)
        {
            throw new InvalidOperationException("object implicit - explicit expected.");
        }
        return BaseObject;
    }

    public static CertificateReader GetInstance(object obj)
    {
        switch (obj)
        {
            case null:
                return null;
            case CertificateReader tagged:
                return tagged;
            case IPosition position when position.GetKey() is CertificateReader keyTagged:
                return keyTagged;
        }
        throw new ArgumentException("illegal object in GetInstance: " + obj.GetType().Name, nameof(obj));
    }

    public static CertificateReader ayor(object obj) => GetInstance(obj);

    /// <summary>
    /// Null when the object is not a tagged one.
    /// </summary>
    public static CertificateReader ayos(object obj)
    {
        return obj is CertificateReader tagged ? tagged : (obj as IPosition)?.GetKey() as CertificateReader;
    }

    public static CertificateReader FromObject(object obj) => ayos(obj);

    public override bool Matches(CertificateIdentifier other)
    {
        return other is CertificateReader tagged && tagged.TagClass == TagClass && tagged.TagNo == TagNo
            && tagged.IsExplicitTagging == IsExplicitTagging && BaseObject.GetKey().Matches(tagged.BaseObject.GetKey());
    }

    public override int ComputeHashCode()
    {
        return TagClass * 7919 ^ TagNo * 31 ^ (IsExplicitTagging ? 0x0F : 0xF0) ^ BaseObject.GetKey().ComputeHashCode();
    }

    public override string ToString()
    {
        return "[" + TagNo + "]" + BaseObject;
    }

    /// <summary>
    /// Explicit: a constructed element holding the inner encoding. Implicit: the inner encoding
    /// under this tag, keeping its constructed bit.
    /// </summary>
    internal override void EncodeTo(Stream output)
    {
        byte[] inner = BaseObject.GetKey().GetDerEncoded();
        if (IsExplicitTagging)
        {
            WriteElement(output, TagClass | 0x20, TagNo, inner);
            return;
        }
        int pos = 1;
        if ((inner[0] & 0x1F) == 0x1F)
        {
            while ((inner[pos++] & 0x80) != 0)
            {
            }
        }
        int length = inner[pos] & 0x7F;
        int lengthOctets = 1;
        if ((inner[pos] & 0x80) != 0)
        {
            lengthOctets += length;
            length = 0;
            for (int i = 1; i < lengthOctets; i++)
            {
                length = length << 8 | inner[pos + i];
            }
        }
        WriteElement(output, TagClass | inner[0] & 0x20, TagNo, ArrayHelper.CopyOfRange(inner, pos + lengthOctets, pos + lengthOctets + length));
    }
}
