/// <summary>
/// An element of an encoded key that is read after its object identifier.
/// </summary>
internal interface IPositionTracker
{
}
