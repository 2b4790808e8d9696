/// <summary>
/// Runs the work that InvokeIsolated starts.
/// </summary>
internal sealed class TaskRunner
{
}
