using System.Collections.Generic;
using App.Charting;

/// <summary>
/// The browse model of the open tune (the parameter browser's node lists), made for each tune
/// the main window opens. Each list is built from the tune the first time it is asked for, and
/// shared by every browser opened in its mode.
/// </summary>
public sealed partial class Dashboard
{
    private Tune tune;

    private readonly Dictionary<DialogMode, Dictionary<string, TreeEntry>> nodeSets = new Dictionary<DialogMode, Dictionary<string, TreeEntry>>();

    public Dashboard(Tune tune)
    {
        this.tune = tune;
    }

    public Dictionary<string, TreeEntry> AllNodes => GetNodes(DialogMode.All);

    public Dictionary<string, TreeEntry> CharacteristicNodes => GetNodes(DialogMode.Characteristics);

    public Dictionary<string, TreeEntry> CurveMapNodes => GetNodes(DialogMode.CurvesAndMaps);

    public Dictionary<string, TreeEntry> ValueNodes => GetNodes(DialogMode.Values);

    /// <summary>
    /// The measurements with the virtual measurements under their own root.
    /// </summary>
    public Dictionary<string, TreeEntry> MeasurementNodes => GetNodes(DialogMode.MeasurementsAndVirtual);

    public Dictionary<string, TreeEntry> RecorderNodes => GetNodes(DialogMode.Recorder);

    public Dictionary<string, TreeEntry> FunctionGroupNodes => GetNodes(DialogMode.FunctionGroups);

    public Dictionary<string, TreeEntry> StructureGroupNodes => GetNodes(DialogMode.StructureGroups);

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
        nodeSets.Clear();
    }

    public void zdz(Tune newTune) => Refresh(newTune);

    private Dictionary<string, TreeEntry> GetNodes(DialogMode mode)
    {
        if (!nodeSets.TryGetValue(mode, out Dictionary<string, TreeEntry> nodes))
        {
            nodes = ParameterBrowser.CollectNodes(tune, mode);
            nodeSets[mode] = nodes;
        }
        return nodes;
    }
}
