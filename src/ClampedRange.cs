/*
 * Range whose start and length are clamped to zero or more; for example, (-5, 10) becomes (0, 10).
 */
using System;

internal sealed class ClampedRange {
    private long start;
    private long length;
    internal ClampedRange(long start, long length) {
        this.start = System.Math.Max(0L, start);
        this.length = System.Math.Max(0L, length);
    }
}
