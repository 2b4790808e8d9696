/// <summary>
/// The socket client a Dependencies holds.
/// </summary>
internal sealed class gev
{
}
