/// <summary>
/// A pair of subtrees of a key package.
/// </summary>
internal sealed class SubtreePair
{
}
