/// <summary>
/// What an ILogSink is attached to.
/// </summary>
internal sealed class LogTarget
{
}
