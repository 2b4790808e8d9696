/// <summary>
/// Adapter wrapping one int that is fixed at construction.
/// </summary>
internal sealed class IntHolder : AdapterBase {
    private readonly int value;
    public IntHolder(int value) {
        this.value = value;
    }
}
