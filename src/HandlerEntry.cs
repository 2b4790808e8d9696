/// <summary>
/// An optional entry of a policy handler.
/// </summary>
internal sealed class HandlerEntry : AdapterBase
{
}
