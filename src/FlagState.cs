using System;
using System.IO;

/// <summary>
/// An ASN.1 BOOLEAN; DER writes true as 0xFF.
/// </summary>
internal sealed class FlagState : CertificateIdentifier
{
    public static readonly FlagState pfv = new FlagState(false);
    public static readonly FlagState pfw = new FlagState(true);
    public static readonly FlagState True = pfw;
    public static readonly FlagState Default = pfv;

    private readonly bool value;

    private FlagState(bool value)
    {
        this.value = value;
    }

    public bool IsTrue()
    {
        return value;
    }

    public static FlagState FromBoolean(bool value)
    {
        return value ? pfw : pfv;
    }

    public static FlagState GetInstance(object obj)
    {
        switch (obj)
        {
            case null:
                return null;
            case FlagState flag:
                return flag;
            case bool b:
                return FromBoolean(b);
            case IPosition position when position.GetKey() is FlagState keyFlag:
                return keyFlag;
        }
        throw new ArgumentException("illegal object in GetInstance: " + obj.GetType().Name, nameof(obj));
    }

    public override bool Matches(CertificateIdentifier other)
    {
        return other is FlagState flag && flag.value == value;
    }

    public override int ComputeHashCode()
    {
        return value ? 1 : 0;
    }

    public override string ToString()
    {
        return value ? "TRUE" : "FALSE";
    }

    internal override void EncodeTo(Stream output)
    {
        WriteElement(output, 0x01, new byte[] { value ? (byte)0xFF : (byte)0x00 });
    }
}
