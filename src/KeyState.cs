/// <summary>
/// What IStateHolder.GetState returns.
/// </summary>
internal sealed class KeyState
{
}
