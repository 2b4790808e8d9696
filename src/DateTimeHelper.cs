using System;

/// <summary>
/// Date and time adjustments for ASN.1 times.
/// </summary>
internal static class DateTimeHelper
{
    /// <summary>
    /// The same instant with the fraction of a second dropped.
    /// </summary>
    public static DateTime Normalize(DateTime dateTime)
    {
        return new DateTime(dateTime.Ticks - dateTime.Ticks % TimeSpan.TicksPerSecond, dateTime.Kind);
    }
}
