/// <summary>
/// Base of the sinks that feed a block processor: the processor, one block of pending input and
/// how much of it is filled.
/// </summary>
internal abstract class SinkBase
{
    protected IBlockProcessor2 processor;

    protected byte[] buffer;

    protected int bufferOffset;
}
