/*
 * A stream that feeds every write overload into a cipher's Update. The async overloads hand the
 * stream itself to helper methods.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

internal sealed class ForwardingStream : StreamBase
{
    private readonly ICipher _cipher;

    public ForwardingStream(ICipher cipher)
    {
        _cipher = cipher ?? throw new ArgumentNullException(StringTable.GetString(2071045174));
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        // The range check comes first, and a zero count then sends nothing to the cipher.
        ArrayGuard.WriteChecked(buffer, offset, count);
        if (count > 0)
        {
            _cipher.Update(buffer, offset, count);
        }
    }

    public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
    {
        return ArrayGuard.WriteChecked(this, buffer, offset, count, cancellationToken);
    }

    public override void Write(ReadOnlySpan<byte> buffer)
    {
        if (!buffer.IsEmpty)
        {
            _cipher.Update(buffer);
        }
    }

    public override ValueTask WriteAsync(ReadOnlyMemory<byte> buffer, CancellationToken cancellationToken = default)
    {
        return ArrayGuard.WriteMemoryAsync(this, buffer, cancellationToken);
    }

    public override void WriteByte(byte value)
    {
        // A single byte goes straight through, with no empty check.
        _cipher.Update(value);
    }
}
