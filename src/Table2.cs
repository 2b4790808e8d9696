/// <summary>
/// The encoding tables of a lattice signature engine.
/// </summary>
internal sealed class Table2
{
}
