/// <summary>
/// The position of an element on a chain (<see cref="Identifier"/>); no named position is used.
/// </summary>
internal enum ChainPosition
{
}
