using System;
using System.IO;
using System.Text;
using Org.BouncyCastle.Math;

/// <summary>
/// An ASN.1 INTEGER holding its value.
/// </summary>
internal class NumberWrapper : CertificateIdentifier
{
    public static readonly NumberWrapper Zero = new NumberWrapper(0);
    public static readonly NumberWrapper One = new NumberWrapper(1);
    public static readonly NumberWrapper Two = new NumberWrapper(2);
    public static readonly NumberWrapper zuw = Zero;
    public static readonly NumberWrapper zuv = One;

    /// <summary>
    /// Version numbers: the first version is encoded as 0, the next as 1.
    /// </summary>
    public static readonly NumberWrapper Default = Zero;
    public static readonly NumberWrapper Current = Zero;
    public static readonly NumberWrapper Basic = Zero;
    public static readonly NumberWrapper DefaultVersion = Zero;
    public static readonly NumberWrapper Extended = One;
    public static readonly NumberWrapper AlternateVersion = One;

    private readonly BigInteger value;

    public NumberWrapper(long value)
    {
        this.value = BigInteger.ValueOf(value);
    }

    public NumberWrapper(BigInteger value)
    {
        this.value = value ?? throw new ArgumentNullException(nameof(value));
    }

    /// <summary>
    /// Takes the two's-complement big-endian contents.
    /// </summary>
    public NumberWrapper(byte[] contents)
    {
        value = new BigInteger(contents);
    }

    /// <summary>
    /// For subclasses that bring no value of their own: zero.
    /// </summary>
    protected NumberWrapper()
    {
        value = BigInteger.Zero;
    }

    public BigInteger Value => value;

    public BigInteger GetValue()
    {
        return value;
    }

    public int IntValue()
    {
        return value.IntValue;
    }

    public int ToInt32()
    {
        return value.IntValueExact;
    }

    public int zve()
    {
        return value.IntValueExact;
    }

    public bool HasValue(int x)
    {
        return value.BitLength < 32 && value.IntValue == x;
    }

    public string GetText()
    {
        return value.ToString();
    }

    public override string ToString()
    {
        return value.ToString();
    }

    public static NumberWrapper ValueOf(long value)
    {
        return value switch
        {
            0 => Zero,
            1 => One,
            2 => Two,
            _ => new NumberWrapper(value),
        };
    }

    public static NumberWrapper zvd(long value) => ValueOf(value);

    public static NumberWrapper zvd(BigInteger value) => new NumberWrapper(value);

    public static NumberWrapper FromInt32(int value) => ValueOf(value);

    public static NumberWrapper FromValue(long value) => ValueOf(value);

    public static NumberWrapper From(long value) => ValueOf(value);

    /// <summary>
    /// Null stays null; an integer object or anything whose ASN.1 object is one is taken as is.
    /// </summary>
    public static NumberWrapper GetInstance(object obj)
    {
        switch (obj)
        {
            case null:
                return null;
            case NumberWrapper number:
                return number;
            case IPosition position when position.GetKey() is NumberWrapper keyNumber:
                return keyNumber;
        }
        throw new ArgumentException("illegal object in GetInstance: " + obj.GetType().Name, nameof(obj));
    }

    public static NumberWrapper zvd(object obj) => GetInstance(obj);

    public static NumberWrapper From(object obj) => GetInstance(obj);

    /// <summary>
    /// The integer inside a tagged object.
    /// </summary>
    public static NumberWrapper zve(CertificateReader reader, bool declaredExplicit)
    {
        return GetInstance(reader.GetBaseObject(declaredExplicit, 0x02));
    }

    public override bool Matches(CertificateIdentifier other)
    {
        return other is NumberWrapper number && number.value.Equals(value);
    }

    public override int ComputeHashCode()
    {
        return value.GetHashCode();
    }

    internal override void EncodeTo(Stream output)
    {
        WriteElement(output, 0x02, value.ToByteArray());
    }
}
