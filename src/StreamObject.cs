/// <summary>
/// A packet-stream object that wraps a nested stream.
/// </summary>
internal abstract class StreamObject : DataObject
{
}
