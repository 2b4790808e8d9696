using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using App.Charting;

/// <summary>
/// The data logger: records samples from a live source into a log, plays a log back, and keeps the
/// cursor, the view and the zoom level that the views draw.
/// </summary>
public sealed partial class ChartController
{
    private xb source;
    private SweepScheduler scheduler;
    private double cursorTime;
    private double viewStart;
    private int zoomLevel = 3;
    private double playbackSpeed = 1d;
    private bool runInLoop;
    private int desiredFps = 25;
    private bool editorActive;
    private bool layoutChanged;
    private CancellationTokenSource playback;
    private SeriesSnapshot lastSnapshot;

    /// <summary>
    /// Hands the logger the live source it records from (the connected unit), or null.
    /// </summary>
    public void SetSource(xb device)
    {
        this.source = device;
    }

    public void PopulateSupportedInterfaces()
    {
        this.scheduler = null;
        this.Apply(AppMode.Default);
    }

    public void DisconnectExistingConnectedDevice()
    {
        this.StopLogging();
        this.source = null;
        if (this.mode == AppMode.Online || this.mode == AppMode.Streaming)
        {
            this.Apply(AppMode.Default);
        }
    }

    private void Apply(AppMode newMode)
    {
        this.mode = newMode;
        if (this.chartData == null)
        {
            this.chartData = new ChartData();
        }
    }

    /// <summary>
    /// A reset starts over at the given playback speed, with the cursor and the view at the start;
    /// otherwise the speed chosen stays.
    /// </summary>
    private void Apply(bool reset, double value)
    {
        if (reset)
        {
            if (value > 0d)
            {
                this.playbackSpeed = value;
            }
            this.baseline = value;
            this.cursorTime = 0d;
            this.viewStart = 0d;
        }
        this.Publish(true);
    }

    public AppMode GetMode() => this.mode;

    public bool IsLogging() => this.isRunning;

    public bool bmdm() => this.IsLogging();

    public bool IsRecordingInProgress() => this.isRunning && this.mode == AppMode.Logging;

    public bool IsPlayingInProgress() => this.isRunning && this.mode == AppMode.Playback;

    public bool IsPaused() => this.isPaused;

    public ChartData GetSettings() => this.chartData;

    public ChartData bmdc() => this.chartData;

    public ChartData GetData() => this.chartData;

    public ChartData GetDataStore() => this.chartData;

    public ChartData GetChannelLayout() => this.chartData;

    public SweepScheduler GetChannelSet()
    {
        if (this.scheduler == null && this.source != null)
        {
            this.scheduler = new SweepScheduler(this.source);
            this.scheduler.SetCallback(this.OnSweep);
        }
        return this.scheduler;
    }

    /// <summary>
    /// Puts a new log in place of the present one (the main window's new/close log hands it one
    /// empty sample); the next record command records into a new log, with the logger's virtual
    /// measurements. Add opens a log for playback.
    /// </summary>
    public void bmdi(ChartData data)
    {
        this.StopLogging();
        this.chartData = data ?? new ChartData();
        this.cursorTime = 0d;
        this.viewStart = 0d;
        this.mode = this.source != null ? AppMode.Online : AppMode.Default;
        this.Publish(true);
    }

    /// <summary>
    /// Opens a log for playback.
    /// </summary>
    public void Add(ChartData data)
    {
        this.bmdi(data);
        this.mode = AppMode.Playback;
    }

    /// <summary>
    /// The record/play command: resumes a paused run and stops a running one; otherwise plays the
    /// log back in playback mode without a live source, or records a new log from the live source.
    /// </summary>
    public void ApplyChanges(bool start)
    {
        if (start && this.isRunning && this.isPaused)
        {
            this.isPaused = false;
            return;
        }
        if (!start || this.isRunning)
        {
            this.StopLogging();
            return;
        }
        if (this.mode == AppMode.Playback && this.source == null && !this.chartData.blww())
        {
            this.StartPlayback();
        }
        else
        {
            this.StartRecording(MainWindow2.GetLayout()?.loggingChannelManager.GetChannels());
        }
    }

    /// <summary>
    /// Starts recording again after the unit was written.
    /// </summary>
    public void bmdl()
    {
        this.ApplyChanges(true);
    }

    /// <summary>
    /// Records the channels from the live source into a new log, with the logger's virtual
    /// measurements, until stopped.
    /// </summary>
    public bool StartRecording(List<LoggingChannel> channels)
    {
        if (this.source == null || channels == null || this.isRunning)
        {
            return false;
        }
        // Only the channels the source has are logged.
        channels = channels.Where(c => this.source.FindMeasurement(c.loggedChannelName) != null).ToList();
        if (channels.Count == 0)
        {
            return false;
        }
        ChartData log = new ChartData();
        log.SetChannels(channels.Select(c => c.loggedChannelName));
        log.VirtualMeasurements = this.measurements ?? new VirtualMeasurement[0];
        for (int i = 0; i < log.VirtualMeasurements.Length; i++)
        {
            log.VirtualIndex[log.VirtualMeasurements[i].virtualMeasurementName] = i;
        }
        this.chartData = log;
        this.cursorTime = 0d;
        this.viewStart = 0d;
        // The channels are set before recording starts, so no sweep of the former set is recorded.
        this.GetChannelSet().SetChannels(channels);
        this.isFirstUpdate = true;
        this.mode = AppMode.Logging;
        this.isPaused = false;
        this.isRunning = true;
        return true;
    }

    /// <summary>
    /// A sweep of the live source: recorded while logging, with each virtual measurement evaluated
    /// over the sweep's channel values; shown while online.
    /// </summary>
    private void OnSweep(double?[] values, double time)
    {
        if (this.isFirstUpdate)
        {
            this.lastTime = time;
            this.isFirstUpdate = false;
        }
        if (this.mode == AppMode.Logging && this.isRunning && !this.isPaused)
        {
            Dictionary<string, double> inputs = this.chartData.ChannelNames.Zip(values).ToDictionary(c => c.First, c => c.Second ?? double.NaN);
            this.chartData.AddSample(values, time - this.lastTime, this.chartData.VirtualMeasurements.Select(v => v.Evaluate(inputs)).ToArray(), true);
            this.cursorTime = this.chartData.Duration;
            this.viewStart = Math.Max(0d, this.cursorTime - ChartData.TimeScales[this.zoomLevel]);
        }
        this.Publish(false);
    }

    private void StartPlayback()
    {
        this.isRunning = true;
        this.isPaused = false;
        if (this.cursorTime >= this.chartData.Duration)
        {
            this.cursorTime = 0d;
        }
        this.playback = new CancellationTokenSource();
        CancellationToken token = this.playback.Token;
        Task.Run(() => this.Play(token));
    }

    /// <summary>
    /// Moves the cursor with the clock times the playback speed until the end of the log, where it
    /// stops or, when looping, starts over.
    /// </summary>
    private async Task Play(CancellationToken token)
    {
        this.updateWatch.Restart();
        double last = 0d;
        while (!token.IsCancellationRequested)
        {
            await Task.Delay(Math.Max(1, 1000 / Math.Max(1, this.desiredFps)));
            // A stopped playback takes no step with the clock a new playback restarted.
            if (token.IsCancellationRequested)
            {
                break;
            }
            double now = this.updateWatch.Elapsed.TotalSeconds;
            this.Advance((now - last) * this.playbackSpeed);
            last = now;
            if (!this.isRunning)
            {
                break;
            }
        }
    }

    /// <summary>
    /// One playback step of the given seconds.
    /// </summary>
    public void Advance(double seconds)
    {
        if (this.isPaused)
        {
            return;
        }
        this.cursorTime += seconds;
        if (this.cursorTime >= this.chartData.Duration)
        {
            if (this.runInLoop)
            {
                this.cursorTime = 0d;
            }
            else
            {
                this.cursorTime = this.chartData.Duration;
                this.isRunning = false;
            }
        }
        this.FollowCursor();
        this.Publish(false);
    }

    /// <summary>
    /// Stops recording or playback. A recorded log stays loaded, ready to be saved or played back.
    /// </summary>
    public void StopLogging()
    {
        this.playback?.Cancel();
        this.playback = null;
        if (this.scheduler != null)
        {
            this.scheduler.Stop();
            this.scheduler = null;
        }
        bool recorded = this.mode == AppMode.Logging;
        this.isRunning = false;
        this.isPaused = false;
        if (recorded)
        {
            this.chartData.FinishLoading();
            this.mode = AppMode.Playback;
        }
    }

    public void bmdn()
    {
        this.StopLogging();
    }

    public async Task StopAsync(double value, bool reset)
    {
        this.StopLogging();
        this.Apply(reset, value);
        await Task.CompletedTask;
    }

    public async Task UpdateAsync(double value, bool reset)
    {
        this.Apply(reset, value);
        await Task.CompletedTask;
    }

    /// <summary>
    /// Pauses playback or recording; the record/play command resumes it.
    /// </summary>
    public void PauseLogging()
    {
        if (this.isRunning)
        {
            this.isPaused = true;
        }
    }

    /// <summary>
    /// Zooms in (positive) or out (negative) by one level of the time scales.
    /// </summary>
    public void Zoom(int delta)
    {
        if (delta == 0)
        {
            return;
        }
        this.zoomLevel = Math.Clamp(this.zoomLevel - Math.Sign(delta), 0, ChartData.TimeScales.Length - 1);
        this.FollowCursor();
        this.Publish(true);
    }

    public void agso(int delta)
    {
        this.Zoom(delta);
    }

    /// <summary>
    /// Moves the cursor to the next (positive) or previous (negative) sample.
    /// </summary>
    public void Step(int direction)
    {
        if (this.chartData.blww())
        {
            return;
        }
        int index = this.chartData.FindIndex(this.cursorTime);
        if (direction < 0 && this.chartData.GetSample(index).bbec < this.cursorTime)
        {
            index++;
        }
        index = Math.Clamp(index + Math.Sign(direction), 0, this.chartData.Count - 1);
        this.cursorTime = this.chartData.GetSample(index).bbec;
        this.FollowCursor();
        this.Publish(true);
    }

    public void SetPlaybackSpeed(double speed)
    {
        if (speed > 0d)
        {
            this.playbackSpeed = speed;
        }
    }

    public double GetPlaybackSpeed() => this.playbackSpeed;

    public void SetLogFileRunningInLoop(bool loop)
    {
        this.runInLoop = loop;
    }

    public void agsk(bool loop)
    {
        this.SetLogFileRunningInLoop(loop);
    }

    /// <summary>
    /// Sets the virtual measurements the next recording computes; a loaded log keeps the ones its
    /// samples were recorded with.
    /// </summary>
    public void agsk(VirtualMeasurement[] virtualMeasurements)
    {
        this.measurements = virtualMeasurements;
    }

    public void SetDesiredUiUpdateFps(int fps)
    {
        this.desiredFps = Math.Max(1, fps);
    }

    public void agsm(int fps)
    {
        this.SetDesiredUiUpdateFps(fps);
    }

    public double agsm() => this.GetCursorTime();

    public double GetCursorTime() => this.cursorTime;

    public void agsn(double time)
    {
        this.SetCursorTime(time, false, false, true);
    }

    public void SetCursorTime(double time, bool pause, bool stop, bool refresh)
    {
        this.cursorTime = Math.Clamp(time, 0d, Math.Max(0d, this.chartData.Duration));
        if (stop)
        {
            this.StopLogging();
        }
        else if (pause && this.isRunning)
        {
            this.isPaused = true;
        }
        this.FollowCursor();
        this.Publish(refresh);
    }

    public double bmdd() => 0d;

    public double agsl() => this.GetEndTime();

    public double GetEndTime() => this.chartData.Duration;

    public double GetViewStart() => this.viewStart;

    public int GetZoomLevel() => this.zoomLevel;

    public int bmdk() => this.zoomLevel;

    public Tuple<double, double> GetTimeRange() => Tuple.Create(this.viewStart, this.viewStart + ChartData.TimeScales[this.zoomLevel]);

    public bool IsFilterActive() => false;

    public void MarkLayoutChanged(bool changed)
    {
        this.layoutChanged = changed;
        this.Publish(true);
    }

    public void SetEditorControlActive(bool active)
    {
        this.editorActive = active;
    }

    /// <summary>
    /// Keeps the cursor inside the view: the view moves by whole spans when the cursor leaves it.
    /// </summary>
    private void FollowCursor()
    {
        double spanSeconds = ChartData.TimeScales[this.zoomLevel];
        if (this.cursorTime < this.viewStart || this.cursorTime > this.viewStart + spanSeconds)
        {
            this.viewStart = Math.Max(0d, this.cursorTime - spanSeconds / 2d);
        }
    }

    /// <summary>
    /// What the views draw now: the chunks in view, the sample at the cursor, the view and zoom.
    /// </summary>
    public SeriesSnapshot GetSnapshot()
    {
        SeriesSnapshot snapshot = new SeriesSnapshot();
        snapshot.ayxa = this.viewStart;
        snapshot.ayxc = this.zoomLevel;
        snapshot.aywy = this.chartData.GetChunks(this.zoomLevel, this.viewStart);
        snapshot.aywz = this.chartData.blww() ? null : this.chartData.GetSample(this.chartData.FindIndex(this.cursorTime));
        return snapshot;
    }

    /// <summary>
    /// Hands the present snapshot to the views, at most at the desired rate unless forced.
    /// </summary>
    private void Publish(bool force)
    {
        if (!force && this.renderWatch.IsRunning && this.renderWatch.Elapsed.TotalMilliseconds < 1000d / this.desiredFps)
        {
            return;
        }
        this.renderWatch.Restart();
        SeriesSnapshot snapshot = this.GetSnapshot();
        Tuple<SeriesSnapshot, SeriesSnapshot> series = Tuple.Create(this.lastSnapshot, snapshot);
        this.lastSnapshot = snapshot;
        this.PostToView(snapshot, series, force);
    }

    /// <summary>
    /// Posts the snapshot to the main window's content view (ChartController.View.cs; the test
    /// flavour has no view).
    /// </summary>
    partial void PostToView(SeriesSnapshot snapshot, Tuple<SeriesSnapshot, SeriesSnapshot> series, bool force);

    /// <summary>
    /// Sets refresh to the content view's refresh (ChartController.View.cs); without a view it
    /// stays as given.
    /// </summary>
    partial void RefreshView(ref Task refresh);
}

public sealed partial class ChartController {
    private double interval = 50d;
    private bool autoScale = true;
    private bool isPaused;
    private AppMode mode;
    private ChartData chartData;
    private double minimum;
    private double maximum;
    private double span;
    private int pointCount;
    private int decimals = 2;
    private double baseline;
    private System.Collections.Generic.Dictionary<string, int> seriesIndices = new System.Collections.Generic.Dictionary<string, int>();
    private bool isRunning;
    private bool isFirstUpdate = true;
    private double lastValue;
    private double lastTime;
    private double lastScale = -1d;
    private System.Diagnostics.Stopwatch updateWatch = new System.Diagnostics.Stopwatch();
    private System.Diagnostics.Stopwatch renderWatch = new System.Diagnostics.Stopwatch();
    private ChartSeriesOptions seriesOptions;
    private VirtualMeasurement[] measurements;
    public ChartController() {
        Apply(AppMode.Default);
    }
    public async System.Threading.Tasks.Task AdjustAsync(bool reset, double value) {
        // Both operands are evaluated. The reset path applies the value and returns without
        // refreshing the content view; only the other path refreshes.
        if (baseline == 0d & reset) {
            Apply(true, value);
            return;
        }
        Apply(false, value);
        Task refresh = Task.CompletedTask;
        RefreshView(ref refresh);
        await refresh;
    }
}
