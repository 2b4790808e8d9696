/// <summary>
/// The record cipher of a secure channel.
/// </summary>
internal abstract class Channel
{
}
