using System;
using System.IO;
using System.Text;

/// <summary>
/// An ASN.1 PrintableString: letters, digits, space and '()+,-./:=?.
/// </summary>
internal sealed class TextValue2 : Binary, IStringValue
{
    private readonly string text;

    public TextValue2(string text)
        : this(text, false)
    {
    }

    /// <summary>
    /// With validate set, a character outside the printable set is refused.
    /// </summary>
    public TextValue2(string text, bool validate)
    {
        if (text == null)
        {
            throw new ArgumentNullException(nameof(text));
        }
        if (validate && !IsPrintableString(text))
        {
            throw new ArgumentException("string contains illegal characters", nameof(text));
        }
        this.text = text;
    }

    public string GetString()
    {
        return text;
    }

    public override string ToString()
    {
        return text;
    }

    public static bool IsPrintableString(string text)
    {
        foreach (char c in text)
        {
            if (c > 0x7F)
            {
                return false;
            }
            if (char.IsLetterOrDigit(c) || " '()+,-./:=?".IndexOf(c) >= 0)
            {
                continue;
            }
            return false;
        }
        return true;
    }

    public override bool Matches(CertificateIdentifier other)
    {
        return other is TextValue2 value && value.text == text;
    }

    public override int ComputeHashCode()
    {
        return text.GetHashCode();
    }

    internal override void EncodeTo(Stream output)
    {
        WriteElement(output, 0x13, Encoding.ASCII.GetBytes(text));
    }
}
