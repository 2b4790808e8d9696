internal sealed partial class KeyedBinding : KeyBase {
    private readonly State2 state;
    /// <summary>
    /// GetKeyData runs on state before the base constructor, and before state is stored here.
    /// </summary>
    public KeyedBinding(KeyBuffer buffer, State2 state) : base(buffer, GetKeyData(state)) {
        this.state = state;
    }
}
