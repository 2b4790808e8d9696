/// <summary>
/// One context held by a composite key.
/// </summary>
internal sealed class ContextHandle
{
}
