using System.Collections.Generic;
using App.Charting;

/// <summary>
/// The dashboard's node lists, built by the parameter browser.
/// </summary>
public sealed partial class Dashboard
{
    private readonly Dictionary<DialogMode, Dictionary<string, TreeEntry>> nodeSets = new Dictionary<DialogMode, Dictionary<string, TreeEntry>>();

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

    partial void ClearNodes() => nodeSets.Clear();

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
