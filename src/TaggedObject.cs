/// <summary>
/// A packet-stream object that carries a tag.
/// </summary>
internal abstract class TaggedObject : DataObject
{
}
