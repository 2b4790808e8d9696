using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal sealed class ChunkReader2 : ICipher
{
    private readonly ChunkReader2.BufferStream buffer = new ChunkReader2.BufferStream();

    private readonly ExternalDescriptor descriptor;

    private readonly bool option;

    private Endpoint endpoint;

    private ChannelHandler channelHandler;

    private KeyBuffer keyBuffer;

    private CipherSchedule schedule;

    public ChunkReader2(ExternalDescriptor descriptor, bool option)
    {
        if (descriptor == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2071063911));
        }
        // A descriptor that already reports an owner is rejected, so each descriptor can back at
        // most one reader.
        if (descriptor.GetOwner() != null)
        {
            throw new System.ArgumentException(StringTable.Get(2071063826), StringTable.Get(2071063863));
        }
        this.descriptor = descriptor;
        this.option = option;
    }

    private sealed class BufferStream : System.IO.MemoryStream
    {
        private int position;
    }
}
