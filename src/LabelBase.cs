using System;
using System.IO;
using System.Text;

/// <summary>
/// An ASN.1 IA5String: 7-bit ASCII text.
/// </summary>
internal class LabelBase : Binary, IStringValue
{
    private readonly string text;

    public LabelBase(string text)
        : this(text, false)
    {
    }

    /// <summary>
    /// With validate set, a character above 0x7F is refused.
    /// </summary>
    public LabelBase(string text, bool validate)
    {
        if (text == null)
        {
            throw new ArgumentNullException(nameof(text));
        }
        if (validate)
        {
            foreach (char c in text)
            {
                if (c > 0x7F)
                {
                    throw new ArgumentException("string contains illegal characters", nameof(text));
                }
            }
        }
        this.text = text;
    }

    /// <summary>
    /// Takes the text of another IA5String.
    /// </summary>
    protected LabelBase(LabelBase other)
        : this(other.text, false)
    {
    }

    public string GetString()
    {
        return text;
    }

    public string GetLabel()
    {
        return text;
    }

    public override string ToString()
    {
        return text;
    }

    public override bool Matches(CertificateIdentifier other)
    {
        return other is LabelBase label && label.text == text;
    }

    public override int ComputeHashCode()
    {
        return text.GetHashCode();
    }

    internal override void EncodeTo(Stream output)
    {
        WriteElement(output, 0x16, Encoding.ASCII.GetBytes(text));
    }
}
