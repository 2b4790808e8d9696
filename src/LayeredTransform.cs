/// <summary>
/// An ICipher that keeps an inner ICipher and an IByteStream given at construction.
/// </summary>
internal sealed class LayeredTransform
	: ICipher
{
	private readonly ICipher inner;

	private readonly IByteStream stream;

	internal LayeredTransform(ICipher inner, IByteStream stream)
	{
		this.inner = inner;
		this.stream = stream;
	}
}
