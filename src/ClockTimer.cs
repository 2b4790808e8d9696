/*
 * Keeps one stopwatch, started in the static constructor, as a process-wide clock. GetSeconds
 * converts its ticks to seconds under a lock and records the reading and the gap since the
 * previous call. abif reads the same clock without locking and records nothing.
 */
using System.Diagnostics;

internal static class ClockTimer {
    private static System.Diagnostics.Stopwatch stopwatch;
    private static double tickScale;
    private static double lastSeconds;
    private static double lastDelta;
    private static long lastTicks;
    static ClockTimer() {
        stopwatch = new System.Diagnostics.Stopwatch();
        lastSeconds = double.NaN;
        lastDelta = double.NaN;
        stopwatch.Start();
    }

    /// <summary>
    /// Seconds since the first use of the type.
    /// </summary>
    public static double GetSeconds() {
        lock (stopwatch) {
            long ticks = stopwatch.ElapsedTicks;
            double seconds = (double)ticks / System.Diagnostics.Stopwatch.Frequency;
            // On the first call lastSeconds is still NaN, so the delta is 0.
            lastDelta = double.IsNaN(lastSeconds) ? 0d : seconds - lastSeconds;
            lastSeconds = seconds;
            lastTicks = ticks;
            return seconds;
        }
    }

    /// <summary>
    /// Seconds since the first use of the timer.
    /// </summary>
    public static double abif() {
        return stopwatch.ElapsedTicks / (double)System.Diagnostics.Stopwatch.Frequency;
    }
}
