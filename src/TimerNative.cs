using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using App.Charting;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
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

internal static partial class TimerNative
{
    [LibraryImport("winmm.dll", EntryPoint = "timeBeginPeriod")]
    public static partial uint TimeBeginPeriod(uint period);

    [LibraryImport("winmm.dll", EntryPoint = "timeGetTime")]
    private static partial uint TimeGetTime();

    static TimerNative()
    {
        // This runs once, before the first use of TimerNative, so the resolution request precedes
        // any timing call.
        TimerNative.SetTimerResolution(1U);
    }

    private static DateTime startTime;

    private static uint startTicks;

    public static string ProductName;

    public static string ProductVersion;
}
