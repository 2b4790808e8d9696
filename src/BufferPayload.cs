internal class BufferPayload
{
}
