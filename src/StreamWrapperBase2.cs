using System.IO;

internal abstract class StreamWrapperBase2 : StreamOwner
{
	private bool isOpen;

	private bool leaveOpen;

	private int bufferSize;

	protected StreamWrapperBase2(Stream stream)
		: base(stream)
	{
	}

	/// <summary>
	/// bufferSize and leaveOpen are stored unchecked; the base receives only the stream.
	/// </summary>
	protected StreamWrapperBase2(Stream stream, int bufferSize, bool leaveOpen)
		: base(stream)
	{
		isOpen = true;
		this.leaveOpen = leaveOpen;
		this.bufferSize = bufferSize;
	}

	// Indefinite-length (BER) generator. When isOpen is set, the content is tagged with tag number
	// bufferSize, explicitly when leaveOpen is set.

	public override void Bind(AdapterBase key)
	{
		key.GetKey().EncodeTo(OutStream);
	}

	public override void Bind(CertificateIdentifier identifier)
	{
		identifier.EncodeTo(OutStream);
	}

	public override Stream GetStream()
	{
		return OutStream;
	}

	/// <summary>Writes the end-of-contents octets, twice when explicitly tagged.</summary>
	protected override void Reset()
	{
		OutStream.WriteByte(0);
		OutStream.WriteByte(0);
		if (isOpen && leaveOpen)
		{
			OutStream.WriteByte(0);
			OutStream.WriteByte(0);
		}
	}

	/// <summary>Writes the indefinite-length header of <paramref name="tag"/>, tagged as set up.</summary>
	protected void Configure(int tag)
	{
		if (!isOpen)
		{
			WriteHeader(tag);
		}
		else if (leaveOpen)
		{
			WriteHeader(bufferSize | 0x80 | 0x20);
			WriteHeader(tag);
		}
		else
		{
			WriteHeader(bufferSize | 0x80 | (tag & 0x20));
		}
	}

	private void WriteHeader(int tag)
	{
		OutStream.WriteByte((byte)tag);
		OutStream.WriteByte(0x80);
	}
}
