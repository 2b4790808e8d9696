/// <summary>
/// The state a Workspace is created with.
/// </summary>
internal sealed class WorkspaceState
{
}
