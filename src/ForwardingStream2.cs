using System;
using System.IO;

/// <summary>
/// Stream that forwards every call to an inner stream. Disposing disposes the inner stream too;
/// a subclass that must leave it open calls <see cref="zbu"/> instead.
/// </summary>
internal abstract class ForwardingStream2 : Stream
{
    protected readonly Stream innerStream;

    protected ForwardingStream2(Stream innerStream)
    {
        this.innerStream = innerStream ?? throw new ArgumentNullException(nameof(innerStream));
    }

    public override bool CanRead => innerStream.CanRead;

    public override bool CanSeek => innerStream.CanSeek;

    public override bool CanWrite => innerStream.CanWrite;

    public override long Length => innerStream.Length;

    public override long Position
    {
        get => innerStream.Position;
        set => innerStream.Position = value;
    }

    public override void Flush() => innerStream.Flush();

    public override int Read(byte[] buffer, int offset, int count) => innerStream.Read(buffer, offset, count);

    public override int Read(Span<byte> buffer) => innerStream.Read(buffer);

    public override int ReadByte() => innerStream.ReadByte();

    public override long Seek(long offset, SeekOrigin origin) => innerStream.Seek(offset, origin);

    public override void SetLength(long value) => innerStream.SetLength(value);

    public override void Write(byte[] buffer, int offset, int count) => innerStream.Write(buffer, offset, count);

    public override void Write(ReadOnlySpan<byte> buffer) => innerStream.Write(buffer);

    public override void WriteByte(byte value) => innerStream.WriteByte(value);

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            innerStream.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>Finishes disposal of this stream alone, leaving the inner stream open.</summary>
    protected void zbu(bool disposing)
    {
        base.Dispose(disposing);
    }
}
