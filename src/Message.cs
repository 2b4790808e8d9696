using System.Collections.Generic;

internal sealed class Message
{
    private readonly Org.BouncyCastle.Math.BigInteger third;
    private readonly Org.BouncyCastle.Math.BigInteger first;
    private readonly Org.BouncyCastle.Math.BigInteger second;
    private readonly int length;
    public Message(Org.BouncyCastle.Math.BigInteger first, Org.BouncyCastle.Math.BigInteger second, Org.BouncyCastle.Math.BigInteger third, int length)
    {
        this.first = first;
        this.third = third;
        this.second = second;
        this.length = length;
    }
}
