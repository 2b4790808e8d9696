/// <summary>
/// A byte buffer with dirty and full flags and a SyncRoot object to lock on; nothing here enforces
/// that lock.
/// </summary>
internal sealed class WriteBuffer
{
    public byte[] Buffer;
    public bool IsDirty;
    public bool IsFull;
    public readonly object SyncRoot = new object();

    public WriteBuffer()
    {
    }
}
