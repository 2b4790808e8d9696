/*
 * Keeps an open count and a closed flag, and nests a stream wrapper. Writes through the wrapper go
 * straight to the inner stream, and disposing it also disposes its companion objects in a fixed
 * order.
 */
using System;
using System.IO;

internal sealed class StreamSession : qy
{
    private int openCount;

    private bool isClosed;

    private sealed class WrappedStream : StreamBase
    {
        private readonly Stream inner;

        private readonly gi source;

        private readonly hb first;

        private readonly hb second;

        private readonly hb third;

        private readonly bvn owner;

        public WrappedStream(Stream inner, gi source, hb first, hb second, hb third, bvn owner)
        {
            this.inner = inner;
            this.source = source;
            this.first = first;
            this.second = second;
            this.third = third;
            this.owner = owner;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            inner.Write(buffer, offset, count);
        }

        public override void Write(ReadOnlySpan<byte> buffer)
        {
            inner.Write(buffer);
        }

        public override void WriteByte(byte value)
        {
            inner.WriteByte(value);
        }

        protected override void Dispose(bool disposing)
        {
            // Companions are released only on an explicit dispose, in the order inner stream,
            // owner, third, second, first; base.Dispose runs either way.
            if (disposing)
            {
                inner.Dispose();
                owner.Dispose();
                third.Dispose();
                // second receives an identifier built from source through ErrorMessageTable.ygx
                // and DefaultProvider.nzl, cast to CertificateIdentifier; this call must stay
                // ahead of second.Dispose.
                second.__nf73f3d584b532605fc8b5d67((CertificateIdentifier)DefaultProvider.nzl(ErrorMessageTable.ygx(source)));
                second.Dispose();
                first.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
