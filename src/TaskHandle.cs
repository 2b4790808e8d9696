/// <summary>
/// A handle that InvokeIsolated keeps on the work it started.
/// </summary>
internal sealed class TaskHandle
{
}
