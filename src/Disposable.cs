/*
 * Both constructors hand the stream to StreamWrapperBase2 and then call Configure(48) in the same
 * way.
 */
using System.IO;

internal sealed class Disposable : StreamWrapperBase2
{
    public Disposable(Stream stream) : base(stream)
    {
        Configure(48);
    }

    public Disposable(Stream stream, int size, bool leaveOpen) : base(stream, size, leaveOpen)
    {
        Configure(48);
    }
}
