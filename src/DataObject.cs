/// <summary>
/// Base of everything a packet reader hands out.
/// </summary>
internal abstract class DataObject
{
}
