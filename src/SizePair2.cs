/// <summary>
/// Immutable pair of two integers, set once by the internal constructor.
/// </summary>
internal sealed class SizePair2 {
    private readonly int first;
    private readonly int second;
    internal SizePair2(int first, int second) {
        this.first = first;
        this.second = second;
    }
}
