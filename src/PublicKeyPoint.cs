/*
 * Keeps the x and y coordinate byte arrays of a public point by reference, as given.
 */
using System.Security.Cryptography;

internal sealed class PublicKeyPoint
{
    internal PublicKeyPoint(byte[] publicX, byte[] publicY)
    {
        this.x = publicX;
        this.y = publicY;
    }

    private readonly byte[] x;

    private readonly byte[] y;
}
