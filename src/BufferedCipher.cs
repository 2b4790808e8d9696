/*
 * Wraps an IByteStream in a flp engine and allocates two byte arrays, block and buffer, each as
 * long as the size the engine reports.
 */
using System;

internal sealed class BufferedCipher : hfz
{
    public BufferedCipher(IByteStream cipher)
    {
        this.engine = new flp(cipher);
        int size = this.engine.__n028629f242c8a70f6a425e45();
        this.block = new byte[size];
        this.buffer = new byte[size];
    }

    private readonly flp engine;

    private readonly byte[] buffer;

    private readonly byte[] block;

    private Org.BouncyCastle.Math.BigInteger value;
}
