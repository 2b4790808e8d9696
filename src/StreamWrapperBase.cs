/*
 * Defines a BouncyCastle filter-stream base that records a size and whether to leave the inner
 * stream open, and that starts out marked open.
 */
using Org.BouncyCastle.Utilities.IO;

internal abstract class StreamWrapperBase : FilterStream {
    private bool open;
    private bool leaveOpen;
    private int size;
    protected StreamWrapperBase(System.IO.Stream stream, int size, bool leaveOpen) : base(stream) {
        open = true;
        this.leaveOpen = leaveOpen;
        this.size = size;
    }
}
