/// <summary>
/// Starts with last at -1 and count at zero; the constructor sets nothing else.
/// </summary>
internal sealed class SequenceCounter {
    private long last = -1L;
    private ulong count;
    public SequenceCounter() {
    }
}
