/// <summary>
/// Stores two byte arrays, uncopied, together with an integer count, all fixed at construction.
/// </summary>
internal class KeyMaterial2 : KeyInfo {
    private readonly byte[] first;
    private readonly byte[] second;
    private readonly int count;
    public KeyMaterial2(byte[] first, byte[] second, int count) {
        this.first = first;
        this.second = second;
        this.count = count;
    }
}
