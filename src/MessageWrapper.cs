/// <summary>
/// Wraps a bounded read stream as a byte block.
/// </summary>
internal sealed class MessageWrapper : ByteBlock, IPosition
{
	private readonly BoundedReadStream stream;

	internal MessageWrapper(BoundedReadStream stream)
	{
		this.stream = stream;
	}

	/// <summary>
	/// The rest of the stream as an octet string.
	/// </summary>
	public CertificateIdentifier GetKey()
	{
		return new DefaultProvider(ArrayGuard.ReadAll(stream));
	}
}
