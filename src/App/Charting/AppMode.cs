namespace App.Charting
{
    /// <summary>What the data logger does: shows live values, records them, or plays a log back.</summary>
    public enum AppMode
    {
        Online,
        Streaming,
        Logging,
        Playback
    }
}
