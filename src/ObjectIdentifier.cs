/// <summary>
/// An object identifier held by an argument holder.
/// </summary>
internal sealed class ObjectIdentifier
{
}
