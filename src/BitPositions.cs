internal sealed partial class BitPositions
{
    private readonly ModularRing ring;

    private readonly int modulus;

    private readonly int order;

    private readonly System.Collections.Generic.Dictionary<int, int> valueCache = new System.Collections.Generic.Dictionary<int, int>();

    /// <summary>
    /// Accepts only odd values below 65536: the mask keeps bit 0 and bits 16 to 31, so 65537 or any
    /// even number is rejected.
    /// </summary>
    internal BitPositions(int first)
    {
        if ((first & 0xFFFF0001L) != 1)
        {
            throw new System.ArgumentException();
        }

        this.ring = ModularMath.glx.axil(first);
        this.modulus = first;
        this.order = ModularMath.axii(first);
        // Only positions of 64 and above are cached, and each is computed once even if alac yields
        // it repeatedly.
        foreach (int position in this.alac(first))
        {
            if (position >= 64)
            {
                if (!this.valueCache.ContainsKey(position))
                {
                    this.valueCache[position] = this.alac((uint)first, position);
                }
            }
        }
    }

    /// <summary>
    /// The numbers of repeated squarings that inversion in the ring runs (exponent r - 2 taken bit
    /// by bit): each power of two below the bit length of r - 2, and after each set bit the
    /// low bits beneath it.
    /// </summary>
    private System.Collections.Generic.IEnumerable<int> alac(int r)
    {
        int rSub2 = r - 2;
        int bits = 32 - System.Numerics.BitOperations.LeadingZeroCount((uint)rSub2);
        for (int i = 1; i < bits; ++i)
        {
            yield return 1 << (i - 1);

            if ((rSub2 & (1 << i)) != 0)
            {
                yield return rSub2 & ((1 << i) - 1);
            }
        }
    }

    /// <summary>
    /// 2^-n mod r: squaring n times sends the coefficient at i to i * 2^n mod r, so the one that
    /// lands on j comes from j * 2^-n.
    /// </summary>
    private int alac(uint r, int n)
    {
        // r is odd, so (r + 1) / 2 is the inverse of 2.
        ulong half = (r + 1) >> 1;
        ulong p = 1;
        for (int e = n; e != 0; e >>= 1)
        {
            if ((e & 1) != 0)
            {
                p = p * half % r;
            }
            half = half * half % r;
        }
        return (int)p;
    }
}
