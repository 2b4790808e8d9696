using System;

internal static partial class TimerNative
{
    /// <summary>
    /// Asks Windows for a finer timer resolution and notes where timing starts; elsewhere the
    /// multimedia timer does not exist and only the start is noted.
    /// </summary>
    public static void SetTimerResolution(uint period)
    {
        TimerNative.startTime = DateTime.Now;
        if (OperatingSystem.IsWindows())
        {
            TimerNative.TimeBeginPeriod(period);
            TimerNative.startTicks = TimerNative.TimeGetTime();
        }
    }
}
