namespace App.Charting;

/// <summary>
/// One shape of the live price chart, computed off the UI thread and drawn on it.
/// </summary>
public sealed class LogSession
{
}
