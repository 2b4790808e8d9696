/// <summary>
/// Per-thread encoder state held by ThreadContext.
/// </summary>
internal sealed class EncoderState
{
}
