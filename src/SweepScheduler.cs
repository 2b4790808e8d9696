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
}
