/// <summary>
/// Base of the precomputed point tables that speed up scalar multiplication on a curve.
/// </summary>
internal abstract class MultiplierBase
{
}
