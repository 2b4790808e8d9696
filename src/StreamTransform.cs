abstract partial class StreamTransform : IByteBuffer
{
	protected byte[] Buffer;

	public virtual int Length
	{
		get
		{
			// Buffer is read under the instance lock, after the call below, so callers that also
			// lock this instance see one consistent Buffer.
			lock (this)
			{
				__nd711d54bf828dd6cf9f49734();
				return Buffer.Length;
			}
		}
	}

	protected abstract Encryptor2 CreateEncryptor();

	protected StreamTransform(byte[] mac)
	{
		// The caller's array is stored by reference, not copied, so later changes to it show
		// through here.
		Buffer = mac;
	}

	public abstract IByteBuffer __n7e1d4ec56ebee813ba867dff(int entryDepth, string path, byte[] hostId, int pathStart);

	public abstract IByteBuffer __n7e1d4ec56ebee813ba867dff(int entryDepth, System.ReadOnlySpan<char> path, System.ReadOnlySpan<byte> hostId, int pathStart);

	public abstract IByteBuffer __n7e1d4ec56ebee813ba867dff(int entryDepth, byte[] hostId, int hostStart);

	public abstract IByteBuffer __n7e1d4ec56ebee813ba867dff(int entryDepth, System.ReadOnlySpan<byte> hostId, int hostStart);

	public abstract IByteBuffer __n7e1d4ec56ebee813ba867dff(int entryDepth, IByteBuffer entry);

	// The interface's chained overloads are the five above under the interface's name.
	IByteBuffer IByteBuffer.Apply(int index, string text, byte[] data, int count) => __n7e1d4ec56ebee813ba867dff(index, text, data, count);

	IByteBuffer IByteBuffer.Apply(int index, System.ReadOnlySpan<char> text, System.ReadOnlySpan<byte> data, int count) => __n7e1d4ec56ebee813ba867dff(index, text, data, count);

	IByteBuffer IByteBuffer.Apply(int index, byte[] data, int count) => __n7e1d4ec56ebee813ba867dff(index, data, count);

	IByteBuffer IByteBuffer.Apply(int index, System.ReadOnlySpan<byte> data, int count) => __n7e1d4ec56ebee813ba867dff(index, data, count);

	IByteBuffer IByteBuffer.Apply(int index, IByteBuffer other) => __n7e1d4ec56ebee813ba867dff(index, other);

	// What the interface asks besides, and the work Length waits for, are each subclass's.
	public abstract byte[] Apply(int index, byte[] data, int offset, int count);

	public abstract byte[] Apply(ByteSource source);

	public abstract void Apply(System.Span<byte> target);

	protected abstract void __nd711d54bf828dd6cf9f49734();
}
