/// <summary>
/// The browse model of the open tune (the parameter browser's node lists), made for each tune
/// the main window opens. Each list is built from the tune the first time it is asked for, and
/// shared by every browser opened in its mode (Dashboard.Nodes.cs).
/// </summary>
public sealed partial class Dashboard
{
    private Tune tune;

    public Dashboard(Tune tune)
    {
        this.tune = tune;
    }

    /// <summary>
    /// Drops the built lists so they are built again on their next use (after the virtual
    /// measurements or the access level changed); a tune given replaces the dashboard's tune.
    /// </summary>
    public void Refresh(Tune newTune)
    {
        if (newTune != null)
        {
            tune = newTune;
        }
        ClearNodes();
    }

    public void zdz(Tune newTune) => Refresh(newTune);

    /// <summary>
    /// Called when the active access level changes: the browser leaves out what lies above that
    /// level while it builds its lists, so they are built again.
    /// </summary>
    public void CheckParametersMaxAccessLevelCondition(Tune source) => Refresh(source);

    partial void ClearNodes();
}
