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
}
