using System;
using System.Globalization;
using System.IO;
using System.Text;

/// <summary>
/// An ASN.1 GeneralizedTime: a UTC time written as yyyyMMddHHmmss, with fractional seconds only
/// when present, and a closing Z (the DER form).
/// </summary>
internal sealed class Projection : CertificateIdentifier
{
    private readonly DateTime time;

    public Projection(DateTime time)
    {
        this.time = time.ToUniversalTime();
    }

    public DateTime ToDateTime()
    {
        return time;
    }

    public DateTime bmps()
    {
        return time;
    }

    public string GetTimeString()
    {
        string text = time.ToString("yyyyMMddHHmmss.fffffff", DateTimeFormatInfo.InvariantInfo).TrimEnd('0').TrimEnd('.');
        return text + "Z";
    }

    public static Projection GetInstance(object obj)
    {
        switch (obj)
        {
            case null:
                return null;
            case Projection projection:
                return projection;
            case IPosition position when position.GetKey() is Projection keyProjection:
                return keyProjection;
        }
        throw new ArgumentException("illegal object in GetInstance: " + obj.GetType().Name, nameof(obj));
    }

    public static Projection akcl(object obj) => GetInstance(obj);

    /// <summary>
    /// The time inside a tagged object.
    /// </summary>
    public static Projection akcm(CertificateReader reader, bool declaredExplicit)
    {
        return GetInstance(reader.GetBaseObject(declaredExplicit, 0x18));
    }

    public override bool Matches(CertificateIdentifier other)
    {
        return other is Projection projection && projection.time == time;
    }

    public override int ComputeHashCode()
    {
        return time.GetHashCode();
    }

    public override string ToString()
    {
        return GetTimeString();
    }

    internal override void EncodeTo(Stream output)
    {
        WriteElement(output, 0x18, Encoding.ASCII.GetBytes(GetTimeString()));
    }
}
