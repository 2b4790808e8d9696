/*
 * Holds three big integers as x, y and z, each wrapped in its own NumberWrapper.
 */
using Org.BouncyCastle.Math;

internal sealed class CoordinateTriple : AdapterBase
{
    private readonly NumberWrapper _x;
    private readonly NumberWrapper _y;
    private readonly NumberWrapper _z;

    public CoordinateTriple(BigInteger x, BigInteger y, BigInteger z)
    {
        _x = new NumberWrapper(x);
        _y = new NumberWrapper(y);
        _z = new NumberWrapper(z);
    }
}
