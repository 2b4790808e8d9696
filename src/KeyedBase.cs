/// <summary>
/// Picks the objects of type T that match its criteria.
/// </summary>
internal interface KeyedBase<T> : System.ICloneable
{
}
