namespace App.Charting
{
    /// <summary>
    /// Where an on-ECU log file stands: only on the ECU, only on the PC, on both, or failed.
    /// </summary>
    public enum LogFileStatus
    {
        OnEcuOnly = 0,
        OnPcOnly = 1,
        Synched = 2,
        Error = 3,
    }
}
