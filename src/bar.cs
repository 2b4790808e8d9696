/// <summary>
/// Base of LengthedItem.
/// </summary>
internal abstract class bar
{
}
