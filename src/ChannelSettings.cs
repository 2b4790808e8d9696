/// <summary>
/// Held or extended by SessionChannel; the files call none of its members.
/// </summary>
internal class ChannelSettings
{
}
