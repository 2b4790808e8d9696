/// <summary>
/// Cipher handle bound to a sink that must be non-null and have no owner, recording whether it is
/// the client side. Its guard comes from PoolSettings.CreateGuard.
/// </summary>
internal sealed class SessionHandle : ICipher {
    private readonly Sink sink;
    private readonly bool isClient;
    private byte[] pendingData;
    private Owner2 owner;
    private Writer2 writer;
    private PoolSettings settings;
    private readonly Guard guard = PoolSettings.CreateGuard();
    public SessionHandle(Sink sink, bool isClient) {
        if (sink == null) {
            throw new System.ArgumentNullException(StringTable.Get(2071064531));
        }
        // A sink that already reports an owner is refused with an ArgumentException.
        if (sink.GetOwner() != null) {
            throw new System.ArgumentException(StringTable.Get(2071064526), StringTable.Get(2071064546));
        }
        this.sink = sink;
        this.isClient = isClient;
    }
}
