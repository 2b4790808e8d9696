using System;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Crypto.Macs;
using Org.BouncyCastle.Crypto.Parameters;

/// <summary>
/// Managed PBKDF2 with HMAC-SHA1, the same derivation as Rfc2898DeriveBytes with its defaults,
/// for when the system's implementation is unavailable. Successive GetBytes calls continue the
/// output stream; blocks are numbered by a 32-bit big-endian counter starting at 1.
/// </summary>
internal sealed class CounterKeyDerivation : System.Security.Cryptography.DeriveBytes
{
    private readonly HMac mac = new HMac(new Sha1Digest());
    private readonly byte[] salt;
    private readonly int iterations;
    private uint blockIndex = 1;
    private byte[] buffer = Array.Empty<byte>();
    private int bufferPosition;

    public CounterKeyDerivation(byte[] password, byte[] salt, int iterations)
    {
        if (password == null)
            throw new ArgumentNullException(nameof(password));
        if (salt == null)
            throw new ArgumentNullException(nameof(salt));
        if (iterations < 1)
            throw new ArgumentOutOfRangeException(nameof(iterations));
        this.salt = (byte[])salt.Clone();
        this.iterations = iterations;
        mac.Init(new KeyParameter(password));
    }

    public override byte[] GetBytes(int count)
    {
        if (count <= 0)
            throw new ArgumentOutOfRangeException(nameof(count));
        byte[] result = new byte[count];
        int written = 0;
        while (written < count)
        {
            if (bufferPosition == buffer.Length)
            {
                buffer = NextBlock();
                bufferPosition = 0;
            }
            int take = Math.Min(count - written, buffer.Length - bufferPosition);
            Array.Copy(buffer, bufferPosition, result, written, take);
            bufferPosition += take;
            written += take;
        }
        return result;
    }

    public override void Reset()
    {
        blockIndex = 1;
        buffer = Array.Empty<byte>();
        bufferPosition = 0;
    }

    private byte[] NextBlock()
    {
        int size = mac.GetMacSize();
        byte[] u = new byte[size];
        byte[] block = new byte[size];
        byte[] counter = { (byte)(blockIndex >> 24), (byte)(blockIndex >> 16), (byte)(blockIndex >> 8), (byte)blockIndex };
        blockIndex++;
        mac.BlockUpdate(salt, 0, salt.Length);
        mac.BlockUpdate(counter, 0, counter.Length);
        mac.DoFinal(u, 0);
        Array.Copy(u, block, size);
        for (int i = 1; i < iterations; i++)
        {
            mac.BlockUpdate(u, 0, u.Length);
            mac.DoFinal(u, 0);
            for (int j = 0; j < size; j++)
                block[j] ^= u[j];
        }
        return block;
    }
}
