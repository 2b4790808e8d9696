/// <summary>
/// The buffer a handler keeps for its channels' values.
/// </summary>
internal sealed class ChannelBuffer
{
}
