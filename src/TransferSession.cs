internal sealed partial class TransferSession
{
	private readonly IByteStream stream;

	private readonly Mode mode;

	private bool started;

	private Handler handler;

	private KeyFactory keyFactory;

	private int position;

	private KeyBuffer keyBuffer;

	/// <summary>
	/// Only the stream and mode are set: started is false, position is 0, and handler, key factory
	/// and buffer stay null here.
	/// </summary>
	public TransferSession(IByteStream stream, Mode mode)
	{
		this.stream = stream;
		this.mode = mode;
	}
}
