/// <summary>
/// An instance tree (SW-INSTANCE-TREE) of a software system.
/// </summary>
public sealed class SwInstanceTree : ShortNamedSpec
{
}
