/// <summary>
/// Base of the objects a packet reader hands out besides packets.
/// </summary>
internal abstract class DataObject
{
}
