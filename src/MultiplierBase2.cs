/*
 * Declares an abstract MultiplyWords over offset-addressed word arrays and keeps bitCount, derived
 * word counts and an IMultiplyKernel for subclasses. Reduce folds a double-length GF(2) polynomial
 * back below degree n modulo a sparse polynomial. Each kernel class stores that polynomial's
 * exponents and passes them to Reduce, supplying -1 for the terms a pair or single kernel does not
 * have. Reduce consumes x in place and copies the low words to z, so a caller that still needs the
 * product must hand it a scratch copy. WordPool is a pool of ulong arrays owned by this class.
 */
using System;
using System.Buffers;

internal abstract partial class MultiplierBase2 : ModularRing
{
    protected readonly int bitCount;
    protected readonly int wordCount;
    protected readonly int doubleWordCount;
    protected readonly IMultiplyKernel kernel;

    /// <summary>
    /// Operands and result are located by offsets, so several values can share one array.
    /// </summary>
    public abstract void MultiplyWords(ulong[] x, int xOffset, ulong[] y, int yOffset, ulong[] z, int zOffset);

    /// <summary>
    /// wordCount comes from ModularMath.axii(bitCount) and doubleWordCount is always twice it. The
    /// kernel is stored as given.
    /// </summary>
    protected MultiplierBase2(int bitCount, IMultiplyKernel kernel)
    {
        this.bitCount = bitCount;
        wordCount = ModularMath.axii(bitCount);
        doubleWordCount = wordCount * 2;
        this.kernel = kernel;
    }

    /// <summary>
    /// A private pool made by ArrayPool.Create, separate from ArrayPool.Shared. A rented array can
    /// be longer than requested and can keep earlier contents, and Reduce reads every word of x
    /// that it scans.
    /// </summary>
    internal static readonly ArrayPool<ulong> WordPool = ArrayPool<ulong>.Create();

    /// <summary>
    /// Reduces the double-length product in x modulo x^n + x^k1 + x^k2 + x^k3 + 1 over GF(2) (a
    /// middle term of -1 is absent, so (n, k, -1, -1) is a trinomial and (n, -1, -1, -1) the
    /// binomial x^n + 1, that is x^n - 1) and writes the n-bit result to the first words of z.
    /// The high part of x is folded down in place, so x is used up.
    /// </summary>
    internal static void Reduce(Span<ulong> x, Span<ulong> z, int n, int k1, int k2, int k3)
    {
        // size is the number of 64-bit words needed for n bits, rounded up. For example, n = 163
        // gives (163 + 63) >> 6 = 3, so x is read as 6 words and z receives 3.
        int size = (n + 63) >> 6;
        // Each set bit i at or above n stands for x^i = x^(i-n) * (x^k1 + x^k2 + x^k3 + 1);
        // working downwards, a bit flipped lower down is still reduced when the loop reaches it.
        for (int i = (2 * size * 64) - 1; i >= n; --i)
        {
            int word = i >> 6;
            if (x[word] == 0UL)
            {
                // Skips a zero word. Clearing the low six bits puts i on the word's bit 0, and the
                // loop's --i then lands on the top bit of the word below. For example, i = 383
                // becomes 320 and then 319.
                i &= ~63;
                continue;
            }
            // A clear bit needs no work. Only set bits are folded.
            if (((x[word] >> (i & 63)) & 1UL) == 0UL)
            {
                continue;
            }
            // Clears bit i first. The term bits below it are XORed, so a term bit that was already
            // set is cleared, as addition over GF(2) requires.
            x[word] ^= 1UL << (i & 63);
            // low is the position x^i reaches once x^n is divided out. With n = 3 and k1 = 1 and
            // the others -1, a lone bit 4 is cleared and bits 1 and 2 are set, giving x^2 + x.
            int low = i - n;
            x[low >> 6] ^= 1UL << (low & 63);
            // A negative exponent marks an absent term, so its flip is skipped. This lets the pair
            // and single kernels reuse this method.
            if (k1 >= 0)
            {
                x[(low + k1) >> 6] ^= 1UL << ((low + k1) & 63);
            }
            if (k2 >= 0)
            {
                x[(low + k2) >> 6] ^= 1UL << ((low + k2) & 63);
            }
            if (k3 >= 0)
            {
                x[(low + k3) >> 6] ^= 1UL << ((low + k3) & 63);
            }
        }
        // Copies only the low size words. Every bit at or above n is zero after the loop, so
        // nothing is lost. z needs at least size words, or CopyTo throws ArgumentException.
        x.Slice(0, size).CopyTo(z);
    }

    internal static partial class QuadKernels
    {
        internal sealed partial class QuadKernelOne : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;
            private readonly int third;
            private readonly int fourth;

            /// <summary>
            /// first is n and second, third and fourth are k1, k2 and k3, so the modulus is x^first
            /// + x^second + x^third + x^fourth + 1.
            /// </summary>
            internal QuadKernelOne(int first, int second, int third, int fourth)
            {
                this.first = first;
                this.second = second;
                this.third = third;
                this.fourth = fourth;
            }

            /// <summary>
            /// AsSpan slices from each offset to the array's end. From xOffset, x must therefore
            /// hold 2 * ceil(first / 64) words, and from zOffset, z must hold ceil(first / 64)
            /// words.
            /// </summary>
            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, third, fourth);
            }

            /// <summary>
            /// Works on the spans without further slicing. x is changed in place, so a caller that
            /// still needs the product must pass a copy.
            /// </summary>
            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, third, fourth);
            }
        }

        internal sealed partial class QuadKernelTwo : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;
            private readonly int third;
            private readonly int fourth;

            /// <summary>
            /// Reduce relies on second, third and fourth each lying below first. Each flipped bit
            /// then lands under the bit being cleared and is still visited later.
            /// </summary>
            internal QuadKernelTwo(int first, int second, int third, int fourth)
            {
                this.first = first;
                this.second = second;
                this.third = third;
                this.fourth = fourth;
            }

            /// <summary>
            /// An xOffset greater than x.Length makes AsSpan throw ArgumentOutOfRangeException
            /// before any reduction starts.
            /// </summary>
            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, third, fourth);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, third, fourth);
            }
        }

        internal sealed partial class QuadKernelThree : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;
            private readonly int third;
            private readonly int fourth;

            /// <summary>
            /// With first 5 and second, third and fourth 3, 2 and 1, a lone bit 6 folds to bits 1,
            /// 4, 3 and 2, since x^6 = x * (x^3 + x^2 + x + 1).
            /// </summary>
            internal QuadKernelThree(int first, int second, int third, int fourth)
            {
                this.first = first;
                this.second = second;
                this.third = third;
                this.fourth = fourth;
            }

            /// <summary>
            /// The result is written with CopyTo, so z keeps whatever it held past its first
            /// ceil(first / 64) words.
            /// </summary>
            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, third, fourth);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, third, fourth);
            }
        }

        internal sealed partial class QuadKernelFour : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;
            private readonly int third;
            private readonly int fourth;

            /// <summary>
            /// The fields are readonly, so each instance fixes its polynomial for its whole
            /// lifetime.
            /// </summary>
            internal QuadKernelFour(int first, int second, int third, int fourth)
            {
                this.first = first;
                this.second = second;
                this.third = third;
                this.fourth = fourth;
            }

            /// <summary>
            /// After the loop, bits of the top result word at or above first are zero, so z holds a
            /// fully reduced value.
            /// </summary>
            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, third, fourth);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, third, fourth);
            }
        }

        internal sealed partial class QuadKernelFive : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;
            private readonly int third;
            private readonly int fourth;

            /// <summary>
            /// Reduce treats second, third and fourth the same way, and XOR order does not matter,
            /// so swapping them gives the same result.
            /// </summary>
            internal QuadKernelFive(int first, int second, int third, int fourth)
            {
                this.first = first;
                this.second = second;
                this.third = third;
                this.fourth = fourth;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, third, fourth);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, third, fourth);
            }
        }

        internal sealed partial class QuadKernelSix : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;
            private readonly int third;
            private readonly int fourth;

            /// <summary>
            /// If two of the middle exponents are equal, their two flips hit the same bit and
            /// cancel, because each is an XOR.
            /// </summary>
            internal QuadKernelSix(int first, int second, int third, int fourth)
            {
                this.first = first;
                this.second = second;
                this.third = third;
                this.fourth = fourth;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, third, fourth);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, third, fourth);
            }
        }

        internal sealed partial class QuadKernelSeven : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;
            private readonly int third;
            private readonly int fourth;

            /// <summary>
            /// A negative value in second, third or fourth drops that term, because Reduce flips
            /// only when the exponent is 0 or more.
            /// </summary>
            internal QuadKernelSeven(int first, int second, int third, int fourth)
            {
                this.first = first;
                this.second = second;
                this.third = third;
                this.fourth = fourth;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, third, fourth);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, third, fourth);
            }
        }

        internal sealed partial class QuadKernelEight : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;
            private readonly int third;
            private readonly int fourth;

            /// <summary>
            /// first = 64 gives a size of 1, and the loop runs from bit 127 down to 64, so x needs
            /// two words and z needs one.
            /// </summary>
            internal QuadKernelEight(int first, int second, int third, int fourth)
            {
                this.first = first;
                this.second = second;
                this.third = third;
                this.fourth = fourth;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, third, fourth);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, third, fourth);
            }
        }

        internal sealed partial class QuadKernelNine : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;
            private readonly int third;
            private readonly int fourth;

            /// <summary>
            /// first = 65 needs a size of 2. x is scanned from bit 255, and the top word of z keeps
            /// at most bit 0.
            /// </summary>
            internal QuadKernelNine(int first, int second, int third, int fourth)
            {
                this.first = first;
                this.second = second;
                this.third = third;
                this.fourth = fourth;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, third, fourth);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, third, fourth);
            }
        }

        internal sealed partial class QuadKernelTen : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;
            private readonly int third;
            private readonly int fourth;

            /// <summary>
            /// Bits of x already below first are left untouched and are copied to z as they are.
            /// </summary>
            internal QuadKernelTen(int first, int second, int third, int fourth)
            {
                this.first = first;
                this.second = second;
                this.third = third;
                this.fourth = fourth;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, third, fourth);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, third, fourth);
            }
        }

        internal sealed partial class QuadKernelEleven : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;
            private readonly int third;
            private readonly int fourth;

            /// <summary>
            /// An all-zero product stays zero. Each zero word is skipped whole, so the loop takes
            /// one pass per word.
            /// </summary>
            internal QuadKernelEleven(int first, int second, int third, int fourth)
            {
                this.first = first;
                this.second = second;
                this.third = third;
                this.fourth = fourth;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, third, fourth);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, third, fourth);
            }
        }
    }

    internal static partial class PairKernels
    {
        internal sealed partial class PairKernelOne : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;

            /// <summary>
            /// first is n and second is k, giving the trinomial x^first + x^second + 1. Reduce
            /// receives -1 for k2 and k3.
            /// </summary>
            internal PairKernelOne(int first, int second)
            {
                this.first = first;
                this.second = second;
            }

            /// <summary>
            /// As with the four-term kernels, x from xOffset must span 2 * ceil(first / 64) words.
            /// </summary>
            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, -1, -1);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, -1, -1);
            }
        }

        internal sealed partial class PairKernelTwo : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;

            /// <summary>
            /// first = 3 and second = 1 model x^3 + x + 1. A lone bit 4 is cleared and bits 1 and 2
            /// are set, since x^4 = x^2 + x.
            /// </summary>
            internal PairKernelTwo(int first, int second)
            {
                this.first = first;
                this.second = second;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, -1, -1);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, -1, -1);
            }
        }

        internal sealed partial class PairKernelThree : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;

            /// <summary>
            /// Each set bit at or above first costs three XORs here: the bit itself, bit i - first,
            /// and bit i - first + second.
            /// </summary>
            internal PairKernelThree(int first, int second)
            {
                this.first = first;
                this.second = second;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, -1, -1);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, -1, -1);
            }
        }

        internal sealed partial class PairKernelFour : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;

            /// <summary>
            /// second must stay below first. If the two are equal, the second flip lands on bit i
            /// and sets it again, leaving it unreduced.
            /// </summary>
            internal PairKernelFour(int first, int second)
            {
                this.first = first;
                this.second = second;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, -1, -1);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, -1, -1);
            }
        }

        internal sealed partial class PairKernelFive : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;

            /// <summary>
            /// A second of 0 sends both low flips to the same bit, where they cancel, so x^i folds
            /// to nothing below first.
            /// </summary>
            internal PairKernelFive(int first, int second)
            {
                this.first = first;
                this.second = second;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, -1, -1);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, -1, -1);
            }
        }

        internal sealed partial class PairKernelSix : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;

            /// <summary>
            /// first also sets the output size. For example, first = 128 gives two result words
            /// from a four-word x.
            /// </summary>
            internal PairKernelSix(int first, int second)
            {
                this.first = first;
                this.second = second;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, -1, -1);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, -1, -1);
            }
        }

        internal sealed partial class PairKernelSeven : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;

            /// <summary>
            /// The loop starts at bit 2 * size * 64 - 1, so no word of x past index 2 * size - 1 is
            /// ever read.
            /// </summary>
            internal PairKernelSeven(int first, int second)
            {
                this.first = first;
                this.second = second;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, -1, -1);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, -1, -1);
            }
        }

        internal sealed partial class PairKernelEight : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;

            /// <summary>
            /// The span overload accepts stack or pooled memory just as well, because Reduce only
            /// indexes and slices.
            /// </summary>
            internal PairKernelEight(int first, int second)
            {
                this.first = first;
                this.second = second;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, -1, -1);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, -1, -1);
            }
        }

        internal sealed partial class PairKernelNine : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;

            /// <summary>
            /// Nothing is allocated per call, because the array overload only builds spans over the
            /// caller's arrays.
            /// </summary>
            internal PairKernelNine(int first, int second)
            {
                this.first = first;
                this.second = second;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, -1, -1);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, -1, -1);
            }
        }

        internal sealed partial class PairKernelTen : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;

            /// <summary>
            /// x and z may share an array. CopyTo handles overlap, and with z at the start of x the
            /// result simply stays in place.
            /// </summary>
            internal PairKernelTen(int first, int second)
            {
                this.first = first;
                this.second = second;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, -1, -1);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, -1, -1);
            }
        }

        internal sealed partial class PairKernelEleven : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;

            /// <summary>
            /// Every bit position at or above first in a non-zero word is tested one by one, so
            /// cost grows with the span scanned and not only with the number of set bits.
            /// </summary>
            internal PairKernelEleven(int first, int second)
            {
                this.first = first;
                this.second = second;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, -1, -1);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, -1, -1);
            }
        }

        internal sealed partial class PairKernelTwelve : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;

            /// <summary>
            /// With first = 64 and second = 1, a lone bit 64 in word 1 is cleared and bits 0 and 1
            /// of word 0 are set, so x^64 = x + 1.
            /// </summary>
            internal PairKernelTwelve(int first, int second)
            {
                this.first = first;
                this.second = second;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, -1, -1);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, -1, -1);
            }
        }

        internal sealed partial class PairKernelThirteen : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;

            /// <summary>
            /// A flip at low + second can cross into the next word. For example, low 60 with second
            /// 10 sets bit 6 of word 1.
            /// </summary>
            internal PairKernelThirteen(int first, int second)
            {
                this.first = first;
                this.second = second;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, -1, -1);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, -1, -1);
            }
        }

        internal sealed partial class PairKernelFourteen : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;

            /// <summary>
            /// The only state is these two readonly ints, so two instances built with the same pair
            /// always give equal results.
            /// </summary>
            internal PairKernelFourteen(int first, int second)
            {
                this.first = first;
                this.second = second;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, -1, -1);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, -1, -1);
            }
        }

        internal sealed partial class PairKernelFifteen : IMultiplyKernel
        {
            private readonly int first;
            private readonly int second;

            /// <summary>
            /// Reduce finds a bit's word by shifting its index right by 6 and its position by the
            /// low six bits. For example, bit 130 is bit 2 of word 2.
            /// </summary>
            internal PairKernelFifteen(int first, int second)
            {
                this.first = first;
                this.second = second;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), first, second, -1, -1);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, first, second, -1, -1);
            }
        }
    }

    internal static partial class SingleKernels
    {
        internal sealed partial class SingleKernelOne : IMultiplyKernel
        {
            private readonly int value;

            /// <summary>
            /// value is n alone, so reduction is modulo x^value + 1 and bit i moves to i - value.
            /// For example, value 4 sends bit 5 to bit 1.
            /// </summary>
            internal SingleKernelOne(int value)
            {
                this.value = value;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), value, -1, -1, -1);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, value, -1, -1, -1);
            }
        }

        internal sealed partial class SingleKernelTwo : IMultiplyKernel
        {
            private readonly int value;

            /// <summary>
            /// Since x^n = 1 here, each high bit simply XORs onto the bit value positions lower,
            /// with no other terms, which makes the fold cyclic.
            /// </summary>
            internal SingleKernelTwo(int value)
            {
                this.value = value;
            }

            public void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset)
            {
                Reduce(x.AsSpan(xOffset), z.AsSpan(zOffset), value, -1, -1, -1);
            }

            public void Multiply(Span<ulong> x, Span<ulong> z)
            {
                Reduce(x, z, value, -1, -1, -1);
            }
        }
    }

    /// <summary>
    /// Each implementation in this class maps both overloads onto Reduce with its stored exponents.
    /// The array form takes offsets, and the span form takes slices already cut.
    /// </summary>
    internal interface IMultiplyKernel
    {
        void Multiply(ulong[] x, int xOffset, ulong[] z, int zOffset);
        void Multiply(Span<ulong> x, Span<ulong> z);
    }
}
