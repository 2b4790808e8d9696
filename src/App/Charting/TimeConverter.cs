using System;

namespace App.Charting
{
    /// <summary>
    /// Converts the ECU's log time stamps.
    /// </summary>
    public static class TimeConverter
    {
        /// <summary>
        /// The ECU stamps its log files in seconds since 1970-01-01 UTC.
        /// </summary>
        public static DateTime FromEcuLogDateTimeToUtc(ulong seconds)
        {
            return DateTime.UnixEpoch.AddSeconds(seconds);
        }
    }
}
