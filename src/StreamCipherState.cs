/// <summary>
/// An authenticated-cipher state built on one block cipher. A DigestEngine over that cipher sizes
/// the key buffer and two hash buffers to its digest length. temp takes the cipher's block size,
/// and a SizedBlockBuffer wraps the same cipher.
/// </summary>
internal sealed class StreamCipherState : IAeadCipher, ICipher
{
	private SizedBlockBuffer blockBuffer;
	private bool isInitialised;
	private int digestSize;
	private IDigestEngine digest;
	private byte[] h1Buffer;
	private byte[] h2Buffer;
	private byte[] keyBuffer;
	private int off;
	private byte[] temp;
	private int count;
	private bool isFinished;
	private byte[] x0;
	private byte[] x1;
	private byte[] y0;

	public StreamCipherState(TableCipherBase input)
	{
		digestSize = input.GetBlockSize();
		digest = new DigestEngine(input);
		keyBuffer = new byte[digest.GetDigestSize()];
		h1Buffer = new byte[digest.GetDigestSize()];
		h2Buffer = new byte[digest.GetDigestSize()];
		temp = new byte[digestSize];
		blockBuffer = new SizedBlockBuffer(input);
	}
}
