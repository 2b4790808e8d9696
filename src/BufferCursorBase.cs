/// <summary>
/// Base of the keyed stream readers (ByteBufferStream2, KeyedStreamReader).
/// </summary>
internal abstract class BufferCursorBase
{
}
