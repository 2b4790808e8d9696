internal sealed partial class ReaderSession : ICipher
{
	private readonly IByteStream stream;

	private readonly SingletonBase owner;

	private SessionContext context;

	private KeyFactory keyFactory;

	private FingerprintSource fingerprintSource;

	private Handler handler;

	private byte[] buffer;

	/// <summary>
	/// Each session gets its own default hash function instance.
	/// </summary>
	private readonly HashFunction hash = new DefaultHashFunction();

	/// <summary>
	/// Stores the owner and stream as given, with no null checks; the other fields start unset.
	/// </summary>
	public ReaderSession(SingletonBase owner, IByteStream stream)
	{
		this.owner = owner;
		this.stream = stream;
	}
}
