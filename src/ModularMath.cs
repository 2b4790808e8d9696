/// <summary>
/// Sizes and multipliers of polynomials over GF(2) held in 64-bit words, lowest word first.
/// </summary>
internal static class ModularMath
{
    /// <summary>
    /// The number of 64-bit words that hold a polynomial of the given number of bits.
    /// </summary>
    internal static int axii(int bits)
    {
        return (bits + 63) >> 6;
    }

    /// <summary>
    /// Multipliers modulo a fixed polynomial.
    /// </summary>
    internal static class glx
    {
        /// <summary>
        /// A multiplier modulo x^n - 1 (x^n + 1 over GF(2)); the aligned kernel serves an n that
        /// fills whole words.
        /// </summary>
        internal static ModularRing axil(int n)
        {
            MultiplierBase2.IMultiplyKernel kernel = (n & 63) == 0
                ? new MultiplierBase2.SingleKernels.SingleKernelOne(n)
                : new MultiplierBase2.SingleKernels.SingleKernelTwo(n);
            return new ScalarMultiplier(n, kernel);
        }
    }
}
