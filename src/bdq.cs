/// <summary>
/// Base of the symmetric primitives that feed the post-quantum engines.
/// </summary>
internal abstract class bdq
{
}
