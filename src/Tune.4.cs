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
    /// Opens a log file on the PC in the data logger, as the main window's open log does.
    /// </summary>
    public void DisplayDataLogFile(string path)
    {
        App.Charting.MainWindow2.GetDataLogger().Add(new ChartData(path));
        App.Charting.MainWindow2.GetContentView()?.RefreshAsync().GetAwaiter().GetResult();
    }
}
