/// <summary>
/// Holds a session handler source together with a cipher header and a digest key.
/// </summary>
internal sealed class KeyedCipherState : IKeyLoader
{
    protected readonly SessionHandler2 Source;
    protected Header22 Cipher;
    protected FingerprintKey Digest;

    public KeyedCipherState(SessionHandler2 source)
    {
        Source = source;
    }
}
