/// <summary>
/// The tune's measurement sweep (the data logger's scheduler), and what the tune does in the
/// program's windows.
/// </summary>
public sealed partial class Tune
{
    private SweepScheduler sweepScheduler;

    /// <summary>
    /// Whether an edit can be taken back (Ctrl+Z on the canvas).
    /// </summary>
    public bool CanOpenSelection()
    {
        return CanUndo();
    }

    /// <summary>
    /// Takes back the last edit and shows the tune again in the canvas.
    /// </summary>
    public void OpenSelection(App.Charting.LayoutCanvasControl view)
    {
        if (Undo() != null)
        {
            view.ApplyDataUpdate(this);
        }
    }

    /// <summary>
    /// Shows a stand-alone log saved on the PC (the JSON document the data-log window writes:
    /// channels, and samples of time and values) in the data logger, as the main window's open
    /// log does.
    /// </summary>
    public void DisplayDataLogFile(string path)
    {
        System.Text.Json.Nodes.JsonNode document = System.Text.Json.Nodes.JsonNode.Parse(System.IO.File.ReadAllText(path));
        ChartData data = new ChartData();
        data.SetChannels(System.Text.Json.JsonSerializer.Deserialize<string[]>(document["channels"]));
        foreach (System.Text.Json.Nodes.JsonNode sample in document["samples"].AsArray())
        {
            data.AddSample(System.Text.Json.JsonSerializer.Deserialize<double?[]>(sample["values"]), (double)sample["time"], null, true);
        }
        App.Charting.MainWindow2.GetDataLogger().Add(data);
        App.Charting.MainWindow2.GetContentView()?.RefreshAsync().GetAwaiter().GetResult();
    }
}
