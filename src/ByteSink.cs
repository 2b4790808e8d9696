using System.Collections.Generic;

internal sealed class ByteSink : SinkBase
{
    private readonly IChecksum checksum;
    public ByteSink(IBlockProcessor2 cipher, IChecksum checksum)
    {
        processor = cipher;
        this.checksum = checksum;
        // The buffer holds exactly one cipher block and starts empty.
        buffer = new byte[cipher.GetBlockSize()];
        bufferOffset = 0;
    }
}
