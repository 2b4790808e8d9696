/*
 * Stream wrapper that can hold one byte to hand out before any further data from the inner stream;
 * a pushedBack of -1 means nothing is pending. Each read returns only that byte, with a count of
 * 1, even when there is more room, so callers must loop to get the inner data. Copies write the
 * byte to the destination first and then copy the rest of the inner stream.
 */
using System;
using System.IO;

internal sealed class PushbackStream : ForwardingStream2 {
    private int pushedBack = -1;
    public PushbackStream(System.IO.Stream stream) : base(stream) {
    }
    public override void CopyTo(System.IO.Stream destination, int bufferSize) {
        if (pushedBack != -1) {
            // The byte is cleared only after the write succeeds, so a write that throws leaves it
            // pending.
            destination.WriteByte((byte)pushedBack);
            pushedBack = -1;
        }
        ArrayGuard.CopyTo(innerStream, destination, bufferSize);
    }
    public override async System.Threading.Tasks.Task CopyToAsync(System.IO.Stream destination, int bufferSize, System.Threading.CancellationToken cancellationToken) {
        if (pushedBack != -1) {
            byte[] single = new byte[]{(byte)pushedBack};
            // The same applies here: a failed or cancelled write leaves the byte pending.
            await destination.WriteAsync(single, 0, 1, cancellationToken).ConfigureAwait(false);
            pushedBack = -1;
        }
        await ArrayGuard.CopyToAsync(innerStream, destination, bufferSize, cancellationToken);
    }
    public override int Read(byte[] buffer, int offset, int count) {
        ArrayGuard.ValidateBufferArguments(buffer, offset, count);
        if (pushedBack != -1) {
            // A zero count returns 0 and keeps the byte for the next read.
            if (count < 1) {
                return 0;
            }
            buffer[offset] = (byte)pushedBack;
            pushedBack = -1;
            return 1;
        }
        return innerStream.Read(buffer, offset, count);
    }
    public override int Read(System.Span<byte> buffer) {
        if (pushedBack != -1) {
            // An empty span returns 0 and keeps the byte pending.
            if (buffer.IsEmpty) {
                return 0;
            }
            buffer[0] = (byte)pushedBack;
            pushedBack = -1;
            return 1;
        }
        return innerStream.Read(buffer);
    }
    public override System.Threading.Tasks.ValueTask<int> ReadAsync(System.Memory<byte> buffer, System.Threading.CancellationToken cancellationToken = default) {
        if (pushedBack != -1) {
            if (buffer.IsEmpty) {
                return new System.Threading.Tasks.ValueTask<int>(0);
            }
            buffer.Span[0] = (byte)pushedBack;
            pushedBack = -1;
            return new System.Threading.Tasks.ValueTask<int>(1);
        }
        return ArrayGuard.ReadAsync(innerStream, buffer, cancellationToken);
    }
    public override int ReadByte() {
        // The pending value is returned as an int without a cast, and -1 from the inner stream
        // still means end of stream.
        if (pushedBack != -1) {
            int value = pushedBack;
            pushedBack = -1;
            return value;
        }
        return innerStream.ReadByte();
    }
}
