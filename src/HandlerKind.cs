/// <summary>
/// The kind part of a policy handler.
/// </summary>
internal sealed class HandlerKind
{
}
