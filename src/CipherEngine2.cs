/// <summary>
/// The engine of one post-quantum parameter set.
/// </summary>
internal sealed class CipherEngine2
{
    private readonly CipherSuite suite;

    internal CipherEngine2(CipherSuite suite)
    {
        this.suite = suite;
    }

    internal CipherSuite GetSuite()
    {
        return suite;
    }
}
