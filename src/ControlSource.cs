/// <summary>
/// The source a SourceHolder4 holds.
/// </summary>
internal sealed class ControlSource
{
}
