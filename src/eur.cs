/// <summary>
/// The handler a SourceAdapter wraps.
/// </summary>
internal sealed class eur
{
}
