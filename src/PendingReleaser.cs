/// <summary>
/// Holds a key, a WeakPair and shared cpz state. Its finalizer locks state.was and, unless
/// state.wav is already set, stores Providers2.bmun's result, sets wav and calls bmuo, so instances
/// sharing the state do this once.
/// </summary>
internal sealed class PendingReleaser
{
    public readonly string key;

    public readonly WeakPair reference;

    public readonly cpz state;

    public PendingReleaser(string key, WeakPair reference, cpz state)
    {
        this.key = key;
        this.reference = reference;
        this.state = state;
    }

    ~PendingReleaser()
    {
        lock (state.was)
        {
            if (!state.wav)
            {
                state.wat = Providers2.bmun(key);
                state.wav = true;
                Providers2.bmuo(key);
            }
        }
    }
}
