using System.Globalization;

/// <summary>
/// One entry of an <see cref="EntryLog{T0}"/>: stamped with the time it was recorded, and written
/// to the log file as one line.
/// </summary>
internal abstract class TransportBase
{
    /// <summary>
    /// Seconds since the program's clock started (<see cref="ClockTimer.abif"/>).
    /// </summary>
    public double Timestamp;

    public void afzl(double timestamp)
    {
        Timestamp = timestamp;
    }

    /// <summary>
    /// The entry's line in the log file: the time, then the entry's own text.
    /// </summary>
    public string GetName()
    {
        return Timestamp.ToString("F6", CultureInfo.InvariantCulture) + "," + GetText();
    }

    protected abstract string GetText();
}
