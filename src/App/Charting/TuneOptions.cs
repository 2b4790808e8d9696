namespace App.Charting
{
    /// <summary>
    /// The answer of a choice prompt: cancel, go on with the pending action, write the current
    /// view instead, or which capture to run.
    /// </summary>
    public enum TuneOptions
    {
        Cancel = 0,
        Proceed = 1,
        WriteCurrent = 2,
        CaptureBoost = 3,
        CaptureCruise = 4,
    }
}
