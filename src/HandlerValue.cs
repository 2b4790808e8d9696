/// <summary>
/// The value part of a policy handler.
/// </summary>
internal sealed class HandlerValue
{
}
