/// <summary>
/// Per-thread decoder state held by ThreadContext.
/// </summary>
internal sealed class DecoderState
{
}
