internal sealed class ProtocolState {
    /// <summary>
    /// Version starts at the shared default; every other part stays null until set.
    /// </summary>
    private NumberWrapper version = NumberWrapper.Default;
    private ProviderWrapper provider = null;
    private Grammar grammar = null;
    private TimeWrapper startTime = null;
    private TimeWrapper endTime = null;
    private AdapterBase extensions = null;
    private System.Collections.Generic.List<BaseWrapper2> entries = null;
    public ProtocolState() {
    }
}
