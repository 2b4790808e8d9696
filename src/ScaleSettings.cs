using System;

/// <summary>
/// The program's status and progress hub: long operations report their progress and status text
/// here, and windows showing a progress bar listen. One instance, made by <see cref="Load"/> at
/// start.
/// </summary>
public sealed class ScaleSettings
{
    public static ScaleSettings instance = new ScaleSettings();

    private readonly object sync = new object();

    private event EventHandler<ProgressEventArgs2> progressChanged;

    private double maximum = 100.0;

    private double current;

    public static void Load()
    {
        instance = new ScaleSettings();
    }

    public void AddProgressHandler(EventHandler<ProgressEventArgs2> handler)
    {
        progressChanged += handler;
    }

    public void RemoveProgressHandler(EventHandler<ProgressEventArgs2> handler)
    {
        progressChanged -= handler;
    }

    public void agpu(EventHandler<ProgressEventArgs2> handler) => AddProgressHandler(handler);

    public void agpv(EventHandler<ProgressEventArgs2> handler) => RemoveProgressHandler(handler);

    /// <summary>
    /// The value that stands for 100 percent in the reports that follow (100 until set).
    /// </summary>
    public void SetProgressMaximum(double value)
    {
        lock (sync)
        {
            maximum = value;
            current = 0.0;
        }
    }

    /// <summary>
    /// Reports how far the operation is, out of the maximum, with its status text.
    /// </summary>
    public void ReportProgress(double value, string message)
    {
        ReportProgress(value, message, false);
    }

    /// <summary>
    /// With add set, the value is added to the progress so far instead of replacing it.
    /// </summary>
    public void ReportProgress(double value, string message, bool add)
    {
        double percent;
        lock (sync)
        {
            current = add ? current + value : value;
            percent = maximum > 0.0 ? Math.Min(100.0, current * 100.0 / maximum) : double.NaN;
        }
        progressChanged?.Invoke(this, new ProgressEventArgs2(percent, message));
    }

    public void agpu(double value, string message) => ReportProgress(value, message);

    /// <summary>
    /// Shows a status text; the value is the progress in percent.
    /// </summary>
    public void SetStatus(double percent, string message)
    {
        progressChanged?.Invoke(this, new ProgressEventArgs2(percent, message));
    }
}
