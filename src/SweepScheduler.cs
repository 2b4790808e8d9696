using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

#nullable enable
public sealed partial class SweepScheduler
{
    /// <summary>
    /// A group of steps; level starts at 1.
    /// </summary>
    public sealed class SweepGroup
    {
        public List<SweepStep> steps = new List<SweepStep>();

        public byte level = 1;
    }

    public sealed class SweepStep
    {
        public List<MeasurementInfo> measurements = new List<MeasurementInfo>();

        public List<int> indices = new List<int>();
    }

    /// <summary>
    /// Receives a spectrum, where null entries are allowed, together with an rt value.
    /// </summary>
    public delegate void SweepCallback(double?[] spectrum, double rt);

    private bool isChartMode;

    private ChartData? chart;

    private double interval;

    private Thread? workerThread;

    private Thread? sweepThread;

    private List<LoggingChannel>? channels;

    private List<SweepGroup> groups = new List<SweepGroup>();

    /// <summary>
    /// Guards the groups and the spectrum together: SetChannels replaces both.
    /// </summary>
    private readonly object sync = new object();

    private double?[] spectrum = new double?[0];

    private ConcurrentBag<hmu> pending = new ConcurrentBag<hmu>();

    private ConcurrentBag<hmu> completed = new ConcurrentBag<hmu>();

    private bool running = true;

    private xb device;

    private SweepScheduler.SweepCallback? callback;

    /// <summary>
    /// Device mode starts the sweep thread right away. It is a foreground thread, so it keeps the
    /// process alive until it exits.
    /// </summary>
    public SweepScheduler(xb device)
    {
        this.device = device;
        isChartMode = false;
        sweepThread = new Thread(bnoc)
        {
            IsBackground = false
        };
        sweepThread.Start();
    }

    /// <summary>
    /// Chart mode starts no thread.
    /// </summary>
    public SweepScheduler(ChartData chart)
    {
        this.chart = chart;
        isChartMode = true;
    }

    /// <summary>
    /// The shortest polling interval of the channels, in milliseconds; every group is polled at a
    /// whole multiple of it (its level).
    /// </summary>
    public double GetInterval() => interval;

    public ChartData? GetChart() => chart;

    /// <summary>
    /// Receives each finished sweep.
    /// </summary>
    public void SetCallback(SweepScheduler.SweepCallback? callback)
    {
        this.callback = callback;
    }

    /// <summary>
    /// Sets the channels to poll: those the source knows are grouped by their interval, and each
    /// value keeps the channel's position in the list.
    /// </summary>
    public void SetChannels(List<LoggingChannel> channels)
    {
        List<SweepGroup> newGroups = new List<SweepGroup>();
        double fastest = double.MaxValue;
        foreach (LoggingChannel channel in channels)
        {
            fastest = System.Math.Min(fastest, System.Math.Max(1, channel.loggingIntervalMs));
        }
        if (channels.Count == 0)
        {
            fastest = 50d;
        }
        Dictionary<int, SweepGroup> byLevel = new Dictionary<int, SweepGroup>();
        for (int i = 0; i < channels.Count; i++)
        {
            MeasurementInfo? measurement = isChartMode ? null : device.FindMeasurement(channels[i].loggedChannelName);
            if (measurement == null && !isChartMode)
            {
                continue;
            }
            int level = (int)System.Math.Max(1d, System.Math.Round(System.Math.Max(1, channels[i].loggingIntervalMs) / fastest));
            if (!byLevel.TryGetValue(level, out SweepGroup? group))
            {
                group = new SweepGroup { level = (byte)System.Math.Min(level, 255) };
                group.steps.Add(new SweepStep());
                byLevel.Add(level, group);
                newGroups.Add(group);
            }
            if (measurement != null)
            {
                group.steps[0].measurements.Add(measurement);
                group.steps[0].indices.Add(i);
            }
        }
        lock (sync)
        {
            this.channels = channels;
            this.interval = fastest;
            this.groups = newGroups;
            this.spectrum = new double?[channels.Count];
        }
    }

    /// <summary>
    /// Ends the sweep thread and waits for it.
    /// </summary>
    public void Stop()
    {
        running = false;
        if (sweepThread != null && sweepThread.IsAlive && Thread.CurrentThread != sweepThread)
        {
            sweepThread.Join();
        }
    }

    /// <summary>
    /// The sweep thread: polls each group whose level divides the sweep count, keeps the newest
    /// value of every channel, and hands the values with the time in seconds to the callback.
    /// </summary>
    private void bnoc()
    {
        long sweep = 0;
        System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        while (running)
        {
            double started = clock.Elapsed.TotalMilliseconds;
            double?[] values;
            bool polled;
            lock (sync)
            {
                foreach (SweepGroup group in groups)
                {
                    if (sweep % group.level != 0)
                    {
                        continue;
                    }
                    foreach (SweepStep step in group.steps)
                    {
                        hmu read = new hmu(step);
                        pending.Add(read);
                        read.values = device.ReadValues(step.measurements);
                        for (int i = 0; i < step.indices.Count && read.values != null && i < read.values.Length; i++)
                        {
                            spectrum[step.indices[i]] = read.values[i];
                        }
                        pending.TryTake(out _);
                        completed.Add(read);
                    }
                }
                values = (double?[])spectrum.Clone();
                // Read with the spectrum: a SetChannels after the lock must not pass the former
                // (empty) spectrum on as a sweep of the new groups.
                polled = groups.Count > 0;
            }
            completed.Clear();
            if (polled)
            {
                callback?.Invoke(values, clock.Elapsed.TotalSeconds);
            }
            sweep++;
            // The next sweep starts one interval after this one started; a slow read is not made up.
            double wait = (interval > 0d ? interval : 50d) - (clock.Elapsed.TotalMilliseconds - started);
            if (wait > 0d)
            {
                Thread.Sleep(System.TimeSpan.FromMilliseconds(wait));
            }
        }
    }
}
