/*
 * MemoryStream over part of a buffer that cannot be written but exposes its buffer; origin keeps
 * the starting offset.
 */
using System.IO;

internal sealed class ReadOnlySegmentStream : System.IO.MemoryStream {
    private readonly int origin;
    internal ReadOnlySegmentStream(byte[] buffer, int offset, int count) : base(buffer, offset, count, false, true) {
        origin = offset;
    }
}
