/// <summary>
/// One element of a context state.
/// </summary>
internal sealed class Projection
{
}
