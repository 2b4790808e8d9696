/// <summary>
/// Base of Singleton2.
/// </summary>
internal abstract class MarkerBase
{
}
