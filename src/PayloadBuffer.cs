internal sealed class PayloadBuffer {
	public byte[] Payload;
	public int PayloadLength;
	public int? LastIndex;
	public bool IsDirty;
	public bool IsClosed;
	/// <summary>
	/// Readonly, so every lock taken through SyncRoot uses the same instance for the buffer's whole
	/// lifetime.
	/// </summary>
	public readonly object SyncRoot = new object();

	public PayloadBuffer() {
	}
}
