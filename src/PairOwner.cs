/// <summary>
/// The owner recorded on a WeakPair.
/// </summary>
internal sealed class PairOwner
{
}
