/// <summary>
/// The event code a Dependencies holds.
/// </summary>
internal sealed class fbm
{
}
