/// <summary>
/// An 8-byte-block engine with four 32-bit state words and a finished flag; the constructor leaves
/// it uninitialized.
/// </summary>
internal sealed class ChunkState : TableCipherBase {
    public int GetBlockSize() => 8;
    private uint state1;
    private uint state0;
    private uint state3;
    private uint state2;
    private bool finished;
    private bool initialized;

    public ChunkState() {
        this.initialized = false;
    }
}
