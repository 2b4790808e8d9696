internal class BufferFactory
{
}
