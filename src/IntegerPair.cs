/// <summary>
/// Wraps two BigInteger values as read-only NumberWrapper fields, first and second.
/// </summary>
internal sealed class IntegerPair : AdapterBase
{
    private readonly NumberWrapper first;
    private readonly NumberWrapper second;

    public IntegerPair(Org.BouncyCastle.Math.BigInteger first, Org.BouncyCastle.Math.BigInteger second)
    {
        this.first = new NumberWrapper(first);
        this.second = new NumberWrapper(second);
    }
}
