internal sealed partial class CipherState2 : IByteStream, ICipher2
{
	private static readonly long[] Table1;
	private static readonly long[] Table2;
	private static readonly long[] Table3;
	private static readonly long[] Table4;

	private long _stateA;
	private long _stateB;
	private long _stateC;
	private long _byteCount;
	private int _bufferOffset;
	private int _wordOffset;

	/// <summary>
	/// Both arrays are allocated per instance before either constructor's Reset runs.
	/// </summary>
	private byte[] _buffer = new byte[8];
	private long[] _words = new long[8];

	public CipherState2()
	{
		Reset();
	}

	public CipherState2(CipherState2 other)
	{
		Reset(other);
	}
}
