/// <summary>
/// The transform state of a lattice signature engine.
/// </summary>
internal sealed class Header2
{
}
