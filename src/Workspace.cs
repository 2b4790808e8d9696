/// <summary>
/// Owns one WorkspaceState, created along with each instance.
/// </summary>
internal sealed class Workspace {
    private readonly WorkspaceState state = new WorkspaceState();
    public Workspace() {
    }
}
