/// <summary>
/// The queue an EventSubscriber holds.
/// </summary>
internal sealed class RecordQueue
{
}
