/// <summary>
/// One of the six parameter sets a post-quantum key can be made for; each creates the engine
/// that works with keys of its set.
/// </summary>
internal sealed class CipherSuite
{
    internal static readonly CipherSuite keq = new CipherSuite(1);
    internal static readonly CipherSuite ker = new CipherSuite(2);
    internal static readonly CipherSuite kes = new CipherSuite(3);
    internal static readonly CipherSuite ket = new CipherSuite(4);
    internal static readonly CipherSuite keu = new CipherSuite(5);
    internal static readonly CipherSuite kev = new CipherSuite(6);

    private readonly int id;

    private CipherSuite(int id)
    {
        this.id = id;
    }

    internal int GetId()
    {
        return id;
    }

    internal CipherEngine2 CreateEngine()
    {
        return new CipherEngine2(this);
    }
}
