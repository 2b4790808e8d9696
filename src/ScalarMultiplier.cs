using System;

/// <summary>
/// Multiplies polynomials over GF(2) word by word (carry-less, schoolbook) into a double-length
/// product and leaves the reduction to the kernel.
/// </summary>
internal sealed class ScalarMultiplier : MultiplierBase2
{
    internal ScalarMultiplier(int bitCount, IMultiplyKernel kernel)
        : base(bitCount, kernel)
    {
    }

    public override void MultiplyWords(ulong[] x, int xOffset, ulong[] y, int yOffset, ulong[] z, int zOffset)
    {
        ulong[] product = WordPool.Rent(doubleWordCount);
        try
        {
            Span<ulong> tt = product.AsSpan(0, doubleWordCount);
            tt.Clear();
            for (int i = 0; i < wordCount; ++i)
            {
                ulong a = x[xOffset + i];
                if (a == 0UL)
                {
                    continue;
                }
                for (int j = 0; j < wordCount; ++j)
                {
                    ulong b = y[yOffset + j];
                    ulong lo = 0UL, hi = 0UL;
                    for (int k = 0; k < 64; ++k)
                    {
                        if (((b >> k) & 1UL) != 0UL)
                        {
                            lo ^= a << k;
                            if (k > 0)
                            {
                                hi ^= a >> (64 - k);
                            }
                        }
                    }
                    tt[i + j] ^= lo;
                    tt[i + j + 1] ^= hi;
                }
            }
            kernel.Multiply(tt, z.AsSpan(zOffset, wordCount));
        }
        finally
        {
            WordPool.Return(product, clearArray: true);
        }
    }
}
