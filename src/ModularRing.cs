/// <summary>
/// Base of the polynomial rings the post-quantum engines multiply in.
/// </summary>
internal abstract class ModularRing
{
}
