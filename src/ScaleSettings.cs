using System;

/// <summary>
/// The shared progress of the long ECU operations (write, read, logging transfers): operations
/// report their steps, windows subscribe to show them. Values are turned into a percentage of the
/// maximum the operation announced.
/// </summary>
public sealed class ScaleSettings
{
    public static ScaleSettings instance = new ScaleSettings();

    private event EventHandler<ProgressEventArgs2> progressChanged;

    private double maximum = 100.0;

    private double accumulated;

    private string lastMessage = string.Empty;

    /// <summary>
    /// Creates the shared instance when there is none yet.
    /// </summary>
    public static void Load()
    {
        instance ??= new ScaleSettings();
    }

    public void AddProgressHandler(EventHandler<ProgressEventArgs2> handler)
    {
        progressChanged += handler;
    }

    public void RemoveProgressHandler(EventHandler<ProgressEventArgs2> handler)
    {
        progressChanged -= handler;
    }

    /// <summary>
    /// The work the running operation has in all; values reported later are parts of it.
    /// </summary>
    public void SetProgressMaximum(double value)
    {
        maximum = value > 0.0 ? value : 100.0;
        accumulated = 0.0;
    }

    /// <summary>
    /// Reports how far the operation is; a value of 0 also starts the count anew.
    /// </summary>
    public void ReportProgress(double value, string message)
    {
        accumulated = value;
        lastMessage = message;
        Raise(value, message);
    }

    /// <summary>
    /// Adds a finished step of the given size; a message that is not new is shown after the
    /// last new one.
    /// </summary>
    public void ReportProgress(double step, string message, bool isNewMessage)
    {
        accumulated += step;
        if (isNewMessage)
        {
            lastMessage = message;
        }
        Raise(accumulated, isNewMessage ? message : lastMessage + " " + message);
    }

    /// <summary>
    /// Shows a status with its value in percent.
    /// </summary>
    public void SetStatus(double percent, string message)
    {
        accumulated = percent * maximum / 100.0;
        lastMessage = message;
        progressChanged?.Invoke(this, new ProgressEventArgs2(percent, message));
    }

    private void Raise(double value, string message)
    {
        double percent = Math.Min(100.0, value * 100.0 / maximum);
        progressChanged?.Invoke(this, new ProgressEventArgs2(percent, message));
    }
}
