/// <summary>
/// Base of the fixed-size block buffers (BlockBuffer3, ByteCollector).
/// </summary>
internal abstract class fje
{
}
