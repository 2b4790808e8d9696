/*
 * Writer holding a required StreamContext (null throws ArgumentNullException), a finished flag and
 * a MemoryStream buffer.
 */
using System;
using System.IO;

internal sealed class BufferedWriter : BlockTransform3
{
    private readonly StreamContext context;
    private bool finished;
    private MemoryStream buffer = new MemoryStream();

    public BufferedWriter(StreamContext streamContext)
    {
        context = streamContext ?? throw new ArgumentNullException(StringTable.vqk(2071097188));
    }
}
