namespace App.Charting
{
    /// <summary>
    /// A choice offered about the tune: the capture modes of ChoiceDialog, or how a request that
    /// meets a frozen tune goes on (proceed, write the current view instead, cancel).
    /// </summary>
    public enum TuneOptions
    {
        Cancel,
        CaptureBoost,
        CaptureCruise,
        Proceed,
        WriteCurrent
    }
}
