/// <summary>
/// Base of Buffer2.
/// </summary>
internal abstract class BufferBase
{
}
