internal class BufferPool
{
}
