using System;
using System.IO;
using System.Text;

/// <summary>
/// An ASN.1 BMPString: text as big-endian UTF-16.
/// </summary>
internal sealed class WideStringValue : Binary, IStringValue
{
	private readonly string text;

	public WideStringValue(string text)
	{
		this.text = text ?? throw new ArgumentNullException(nameof(text));
	}

	public string GetString()
	{
		return text;
	}

	public override string ToString()
	{
		return text;
	}

	public override bool Matches(CertificateIdentifier other)
	{
		return other is WideStringValue value && value.text == text;
	}

	public override int ComputeHashCode()
	{
		return text.GetHashCode();
	}

	internal override void EncodeTo(Stream output)
	{
		WriteElement(output, 0x1E, Encoding.BigEndianUnicode.GetBytes(text));
	}
}
