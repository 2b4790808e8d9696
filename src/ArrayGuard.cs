using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Argument checks and stream helpers shared by the crypto streams: buffer range checks,
/// reading a buffer full, copying one stream into another and asynchronous writes that run
/// through a stream's synchronous Write.
/// </summary>
internal static class ArrayGuard
{
    public static void CheckRange(byte[] buffer, int offset, int count)
    {
        if (buffer == null)
            throw new ArgumentNullException(nameof(buffer));
        if (offset < 0)
            throw new ArgumentOutOfRangeException(nameof(offset));
        if (count < 0)
            throw new ArgumentOutOfRangeException(nameof(count));
        if (offset > buffer.Length - count)
            throw new ArgumentException("Offset and count exceed the buffer.", nameof(buffer));
    }

    public static void ValidateBufferArguments(byte[] buffer, int offset, int count) => CheckRange(buffer, offset, count);

    public static void ValidateBuffer(byte[] buffer, int offset, int count) => CheckRange(buffer, offset, count);

    public static void ValidateRange(byte[] buffer, int offset, int count) => CheckRange(buffer, offset, count);

    public static void Apply(byte[] buffer, int offset, int count) => CheckRange(buffer, offset, count);

    public static void las(byte[] buffer, int offset, int count) => CheckRange(buffer, offset, count);

    public static void WriteChecked(byte[] buffer, int offset, int count) => CheckRange(buffer, offset, count);

    /// <summary>Reads until the buffer is full or the stream ends; returns the bytes read.</summary>
    public static int ReadFully(Stream input, byte[] buffer)
    {
        int total = 0;
        while (total < buffer.Length)
        {
            int read = input.Read(buffer, total, buffer.Length - total);
            if (read <= 0)
                break;
            total += read;
        }
        return total;
    }

    public static int las(Stream input, byte[] buffer) => ReadFully(input, buffer);

    /// <summary>Reads the stream to its end and returns everything read.</summary>
    public static byte[] ReadAll(Stream input)
    {
        using (MemoryStream buffer = new MemoryStream())
        {
            CopyTo(input, buffer, 4096);
            return buffer.ToArray();
        }
    }

    /// <summary>Reads the rest of the stream as one block.</summary>
    public static byte[] ReadBlock(Stream input) => ReadAll(input);

    /// <summary>Reads the stream to its end, discarding what it reads.</summary>
    public static void Drain(Stream input)
    {
        byte[] buffer = new byte[4096];
        while (input.Read(buffer, 0, buffer.Length) > 0)
        {
        }
    }

    public static void CopyTo(Stream source, Stream destination, int bufferSize)
    {
        byte[] buffer = new byte[bufferSize];
        int read;
        while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
            destination.Write(buffer, 0, read);
    }

    public static void Apply(Stream source, Stream destination, int bufferSize) => CopyTo(source, destination, bufferSize);

    public static void las(Stream source, Stream destination, int bufferSize) => CopyTo(source, destination, bufferSize);

    public static async Task CopyToAsync(Stream source, Stream destination, int bufferSize, CancellationToken cancellationToken)
    {
        byte[] buffer = new byte[bufferSize];
        int read;
        while ((read = await source.ReadAsync(buffer, 0, buffer.Length, cancellationToken).ConfigureAwait(false)) > 0)
            await destination.WriteAsync(buffer, 0, read, cancellationToken).ConfigureAwait(false);
    }

    public static Task Apply(Stream source, Stream destination, int bufferSize, CancellationToken cancellationToken)
        => CopyToAsync(source, destination, bufferSize, cancellationToken);

    public static Task las(Stream source, Stream destination, int bufferSize, CancellationToken cancellationToken)
        => CopyToAsync(source, destination, bufferSize, cancellationToken);

    public static ValueTask<int> ReadAsync(Stream source, Memory<byte> buffer, CancellationToken cancellationToken)
        => source.ReadAsync(buffer, cancellationToken);

    public static ValueTask<int> Apply(Stream source, Memory<byte> buffer, CancellationToken cancellationToken)
        => ReadAsync(source, buffer, cancellationToken);

    public static ValueTask<int> las(Stream source, Memory<byte> buffer, CancellationToken cancellationToken)
        => ReadAsync(source, buffer, cancellationToken);

    /// <summary>Writes through the stream's synchronous Write, as a task.</summary>
    public static Task WriteChecked(Stream stream, byte[] buffer, int offset, int count, CancellationToken cancellationToken)
    {
        if (cancellationToken.IsCancellationRequested)
            return Task.FromCanceled(cancellationToken);
        try
        {
            stream.Write(buffer, offset, count);
            return Task.CompletedTask;
        }
        catch (Exception ex)
        {
            return Task.FromException(ex);
        }
    }

    public static ValueTask WriteMemoryAsync(Stream stream, ReadOnlyMemory<byte> buffer, CancellationToken cancellationToken)
    {
        if (cancellationToken.IsCancellationRequested)
            return ValueTask.FromCanceled(cancellationToken);
        try
        {
            stream.Write(buffer.Span);
            return default;
        }
        catch (Exception ex)
        {
            return ValueTask.FromException(ex);
        }
    }

    /// <summary>Waits for a pending write, then wipes the buffer it wrote from.</summary>
    public static async Task Apply(Task pending, byte[] written)
    {
        try
        {
            await pending.ConfigureAwait(false);
        }
        finally
        {
            Array.Clear(written, 0, written.Length);
        }
    }

    public static async ValueTask Apply(ValueTask pending, byte[] written)
    {
        try
        {
            await pending.ConfigureAwait(false);
        }
        finally
        {
            Array.Clear(written, 0, written.Length);
        }
    }
}
