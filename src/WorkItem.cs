/// <summary>
/// Held or extended by ChannelQueue; the files call none of its members.
/// </summary>
internal class WorkItem
{
}
