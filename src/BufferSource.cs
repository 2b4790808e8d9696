internal class BufferSource
{
}
