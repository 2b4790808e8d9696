using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using App.Charting;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using System.Threading.Tasks;
using Xunit;

namespace Program.Tests;

/// <summary>
/// PC data logging: the logger MainWindow2.GetDataLogger() returns records a log from the
/// connected unit (the tune, over the ECU stand-in), stops, saves it, plays it back, steps and zooms, driven by the calls the main
/// window makes, and opens a saved log again (ImportLogFile: new ChartData(path), whose endings are
/// the hidden-string tokens). A recording holds the virtual measurements' values.
/// </summary>
public class DataLoggingTests : System.IDisposable
{
    private const string LayoutFile = """
    {
      "layoutGroups": [],
      "loggingChannelManager": {
        "mandatoryChannels": { "rpm": { "loggedChannelName": "rpm", "loggingIntervalMs": 10 } },
        "optionalChannels": {
          "egt": { "loggedChannelName": "egt", "loggingIntervalMs": 10 },
          "map": { "loggedChannelName": "map", "loggingIntervalMs": 10 }
        }
      }
    }
    """;

    private const uint Base = 0x80000000;

    private readonly string folder = Directory.CreateTempSubdirectory("log-tests").FullName;

    private readonly EcuStandIn.EcuStandIn ecu;

    private Tune tune;

    public DataLoggingTests()
    {
        // rpm (UWORD) 3000 at +0x100, map (FLOAT32) 101.5 at +0x104.
        byte[] image = new byte[0x200];
        System.BitConverter.GetBytes((ushort)3000).CopyTo(image, 0x100);
        System.BitConverter.GetBytes(101.5f).CopyTo(image, 0x104);
        ecu = new EcuStandIn.EcuStandIn(Base, image);
        ecu.Start(0);
    }

    public void Dispose()
    {
        MainWindow2.GetDataLogger()?.StopLogging();
        tune?.Close();
        ecu.Dispose();
        Directory.Delete(folder, true);
    }

    private static void CallWindow(string setter, object value)
    {
        typeof(MainWindow2).GetMethod(setter, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new[] { value });
    }

    /// <summary>
    /// The window's start (Initialize): a layout that logs rpm, egt and map, and the data logger;
    /// then the tune with the measurements rpm and map connected (HandleConnectResult: monitoring,
    /// and the tune as the logger's source) and a new log (ApplyLogSettings). The window's tune is
    /// not set: other test classes set it meanwhile.
    /// </summary>
    private ChartController Start()
    {
        JsonObject document = new JsonObject
        {
            ["Format"] = "Default",
            ["Properties"] = new JsonObject { ["Name"] = "logging", ["Version"] = "1.0.0", ["EcuAddress"] = "127.0.0.1", ["EcuPort"] = ecu.Port.ToString(), ["EcuBus"] = "UDP" },
            ["Measurements"] = new JsonArray
            {
                new JsonObject { ["Name"] = "rpm", ["Address"] = Base + 0x100, ["DataType"] = "UWORD", ["Unit"] = "1/min" },
                new JsonObject { ["Name"] = "map", ["Address"] = Base + 0x104, ["DataType"] = "FLOAT32_IEEE", ["Unit"] = "kPa" }
            },
            ["Characteristics"] = new JsonArray()
        };
        string tunePath = Path.Combine(folder, "logging.tune");
        File.WriteAllText(tunePath, document.ToJsonString());
        tune = new Tune(tunePath, false);
        TaskCompletionSource<EcuRequest> connected = new TaskCompletionSource<EcuRequest>();
        tune.SendRequest(new EcuRequest(EcuRequest.EcuCommand.ConnectWithRetries, r => connected.SetResult(r)));
        Assert.True(connected.Task.Wait(10000));
        Assert.Equal(EcuErrors.EcuError.Success, connected.Task.Result.Result);
        tune.StartMonitoring();
        string layoutPath = Path.Combine(folder, "layout.json");
        File.WriteAllText(layoutPath, LayoutFile);

        CallWindow("SetLayout", new LayoutData(layoutPath, false, null));
        CallWindow("SetDataLogger", new ChartController());
        ChartController logger = MainWindow2.GetDataLogger();
        logger.PopulateSupportedInterfaces();
        logger.SetDesiredUiUpdateFps(50);
        logger.SetLogFileRunningInLoop(false);

        logger.SetSource(tune);
        MeasurementInfo[] measured = { tune.FindMeasurement("rpm"), tune.FindMeasurement("map") };
        WaitFor(() => tune.ReadValues(measured).All(v => v.HasValue));
        ChartData fresh = new ChartData();
        fresh.AddSample(new SignalData());
        logger.bmdi(fresh);
        return logger;
    }

    private static void WaitFor(System.Func<bool> condition)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(clock.Elapsed.TotalSeconds < 10, "timed out");
            Thread.Sleep(5);
        }
    }

    /// <summary>
    /// Record (ApplyPendingChanges: ApplyChanges(true)) until the log holds at least that many
    /// samples, then stop.
    /// </summary>
    private static ChartData Record(ChartController logger, int samples)
    {
        logger.ApplyChanges(true);
        try
        {
            Assert.True(logger.IsRecordingInProgress());
            WaitFor(() => logger.GetDataStore().Count >= samples);
        }
        finally
        {
            logger.StopLogging();
        }
        return logger.bmdc();
    }

    [Fact]
    public void RecordedLogIsSavedAsTextAndArchiveAndOpensAgainWithItsChannelsAndSamples()
    {
        ChartController logger = Start();
        Assert.Equal(AppMode.Online, logger.GetMode());

        ChartData log = Record(logger, 5);

        Assert.Equal(AppMode.Playback, logger.GetMode());
        Assert.False(logger.IsLogging());
        // egt is not a measurement of the tune, so it is not logged; the others hold the unit's values.
        Assert.Equal(new[] { "rpm", "map" }, log.ChannelNames);
        for (int i = 0; i < log.Count; i++)
        {
            Assert.Equal(new[] { 3000d, 101.5d }, log.GetSample(i).bbee);
        }
        Assert.Equal(0d, log.GetSample(0).bbec);
        Assert.Equal(log.GetSample(log.Count - 1).bbec, logger.GetEndTime());

        // Save log as (SaveLogFileAs): the ending is the plain-text log's, not the archive's.
        string name = "run" + ResponseCacheTables.zeu(521203546);
        string text = Path.Combine(folder, name);
        Assert.True(log.WriteToFile(text, WriteMode.SaveAs, null));
        Assert.Equal(name, log.LogFileName);
        string[] lines = File.ReadAllLines(text);
        Assert.Equal(new[] { "rpm", "map" }, lines[1].Split(',').Skip(1));
        string[][] rows = lines.Skip(3).Select(l => l.Split(',')).ToArray();
        Assert.Equal(log.Count, rows.Length);
        for (int i = 0; i < rows.Length; i++)
        {
            Assert.Equal(log.GetSample(i).bbec, double.Parse(rows[i][0]));
            Assert.Equal(log.GetSample(i).bbee, rows[i].Skip(1).Select(double.Parse));
        }

        // Export writes the same columns (the log has no virtual channels) and keeps the log's name.
        string export = Path.Combine(folder, "export.csv");
        Assert.True(log.WriteToFile(export, WriteMode.Export, null));
        Assert.Equal(File.ReadAllText(text), File.ReadAllText(export));
        Assert.Equal(name, log.LogFileName);

        // The archive holds that text as its one entry.
        string archive = Path.Combine(folder, "run.tar.gz");
        Assert.True(log.WriteToFile(archive, WriteMode.Archive, null));
        using FileStream file = File.OpenRead(archive);
        using TarInputStream tar = new TarInputStream(new GZipInputStream(file), Encoding.ASCII);
        Assert.NotNull(tar.GetNextEntry());
        using MemoryStream content = new MemoryStream();
        tar.CopyEntryContents(content);
        Assert.Equal(File.ReadAllText(text), Encoding.ASCII.GetString(content.ToArray()));
        Assert.Null(tar.GetNextEntry());

        // Open log (ImportLogFile): the saved text is read back into the logger for playback.
        logger.Add(new ChartData(text));
        Assert.Equal(AppMode.Playback, logger.GetMode());
        ChartData opened = logger.bmdc();
        Assert.Equal(log.ChannelNames, opened.ChannelNames);
        Assert.Equal(log.Count, opened.Count);
        for (int i = 0; i < log.Count; i++)
        {
            Assert.Equal(log.GetSample(i).bbec, opened.GetSample(i).bbec);
            Assert.Equal(log.GetSample(i).bbee, opened.GetSample(i).bbee);
        }
    }

    [Fact]
    public void RecordedLogPlaysToItsEndStepsBySampleAndZooms()
    {
        ChartController logger = Start();
        ChartData log = Record(logger, 6);
        int last = log.Count - 1;

        // Disconnect releases the logger's device; Play (id 86: ApplyPendingChanges, the record/play
        // command in playback mode) runs to the end of the log and stops.
        logger.DisconnectExistingConnectedDevice();
        logger.ApplyChanges(true);
        Assert.True(logger.IsPlayingInProgress());
        WaitFor(() => !logger.IsPlayingInProgress());
        Assert.Equal(log.Duration, logger.GetCursorTime());

        // Left and right arrows step by one sample; the first sample is as far back as it goes.
        logger.Step(-1);
        Assert.Equal(log.GetSample(last - 1).bbec, logger.GetCursorTime());
        logger.Step(-1);
        logger.Step(1);
        Assert.Equal(log.GetSample(last - 1).bbec, logger.GetCursorTime());
        logger.SetCursorTime(0d, false, false, true);
        logger.Step(-1);
        Assert.Equal(log.GetSample(0).bbec, logger.GetCursorTime());
        Assert.Same(log.GetSample(0), logger.GetSnapshot().aywz);

        // Ctrl + zooms in to the next shorter time span, Ctrl - out.
        double span = logger.GetTimeRange().Item2 - logger.GetTimeRange().Item1;
        logger.Zoom(1);
        Assert.True(logger.GetTimeRange().Item2 - logger.GetTimeRange().Item1 < span);
        logger.Zoom(-1);
        logger.Zoom(-1);
        Assert.True(logger.GetTimeRange().Item2 - logger.GetTimeRange().Item1 > span);
    }

    [Fact]
    public void PlaybackKeepsItsSpeedPausesAndLoops()
    {
        ChartController logger = Start();
        ChartData log = Record(logger, 6);
        logger.DisconnectExistingConnectedDevice();
        logger.SetCursorTime(0d, false, false, true);

        // A hundredth of the clock: after 0.3 s the cursor has moved 3 ms.
        logger.SetPlaybackSpeed(0.01);
        logger.ApplyChanges(true);
        Thread.Sleep(300);
        logger.PauseLogging();
        double paused = logger.GetCursorTime();
        Assert.InRange(paused, double.Epsilon, 0.05);
        Assert.True(logger.IsPlayingInProgress());
        logger.Advance(1d);
        Assert.Equal(paused, logger.GetCursorTime());
        logger.StopLogging();

        // Looping: past the end the cursor starts over and playback goes on.
        logger.SetLogFileRunningInLoop(true);
        logger.ApplyChanges(true);
        logger.PauseLogging();
        logger.ApplyChanges(true);
        logger.Advance(log.Duration + 1d);
        Assert.InRange(logger.GetCursorTime(), 0d, 0.01);
        Assert.True(logger.IsPlayingInProgress());
        logger.StopLogging();
        Assert.False(logger.IsPlayingInProgress());
    }

    [Fact]
    public void RecordStopAndPlayPutTheLoggerInTheModesTheWindowsFlagsAndStopBodyRead()
    {
        ChartController logger = Start();

        // Record (id 84) records in Streaming, where UpdateControlStates turns Record off and Stop on;
        // Stop (id 85, a recording running) takes the stop body's Logging branch (StopAsync).
        logger.ApplyChanges(true);
        Assert.Equal(AppMode.Streaming, logger.GetMode());
        Assert.Equal(AppMode.Logging, logger.GetMode());
        Assert.True(logger.IsRecordingInProgress());
        Assert.False(logger.IsPlayingInProgress());
        WaitFor(() => logger.GetDataStore().Count >= 3);
        logger.StopAsync(1.0, false).Wait();
        ChartData stopped = logger.bmdc();
        Assert.Equal(AppMode.Playback, logger.GetMode());
        Assert.False(logger.IsLogging());

        // With the unit connected, Record records anew; it does not play the stopped log. The
        // speed chosen in the selector stays through the stop.
        logger.SetPlaybackSpeed(0.01);
        logger.ApplyChanges(true);
        Assert.True(logger.IsRecordingInProgress());
        Assert.NotSame(stopped, logger.bmdc());
        WaitFor(() => logger.GetDataStore().Count >= 3);
        logger.StopAsync(1.0, false).Wait();
        Assert.Equal(0.01, logger.GetPlaybackSpeed());

        // Disconnected, the log waits in Playback (Play on); Play runs it in Playback (Stop's second
        // branch), and the stop body's Playback branch (StopLogging) ends it.
        logger.DisconnectExistingConnectedDevice();
        Assert.Equal(AppMode.Playback, logger.GetMode());
        logger.ApplyChanges(true);
        Assert.True(logger.IsPlayingInProgress());
        Assert.False(logger.IsRecordingInProgress());
        logger.StopLogging();
        Assert.False(logger.IsLogging());
    }

    [Fact]
    public void PlayingAgainAtOnceAfterAStopKeepsTheCursorAtOrAfterTheStart()
    {
        ChartController logger = Start();
        Record(logger, 20);
        logger.DisconnectExistingConnectedDevice();
        // Two steps a second at a hundredth of the clock; stopped after the second step.
        logger.SetDesiredUiUpdateFps(2);
        logger.SetPlaybackSpeed(0.01);
        logger.ApplyChanges(true);
        Thread.Sleep(1200);
        logger.StopLogging();
        logger.SetCursorTime(0d, false, false, true);
        logger.ApplyChanges(true);
        Stopwatch clock = Stopwatch.StartNew();
        while (clock.ElapsedMilliseconds < 800)
        {
            Assert.True(logger.GetCursorTime() >= 0d);
            Thread.Sleep(5);
        }
    }

    [Fact]
    public void ARecordingHoldsTheVirtualMeasurementsValues()
    {
        ChartController logger = Start();
        // The measurement editor's save hands the catalog's virtual measurements to the logger; a
        // new log (New log) keeps them for the next recording.
        VirtualMeasurement load = new VirtualMeasurement();
        Assert.True(load.anez("rpm * map / 1000", "load", "Load", string.Empty));
        logger.agsk(new[] { load });
        ChartData fresh = new ChartData();
        fresh.AddSample(new SignalData());
        logger.bmdi(fresh);

        ChartData log = Record(logger, 3);

        // A later save of the editor leaves the recorded log's list alone.
        logger.agsk(new VirtualMeasurement[0]);
        Assert.Equal(new[] { load }, log.VirtualMeasurements);
        Assert.Equal(0, log.VirtualIndex["load"]);
        for (int i = 0; i < log.Count; i++)
        {
            Assert.Equal(new[] { 304.5 }, log.GetSample(i).bbeg);
        }
        // Export writes the virtual column after the channels.
        string export = Path.Combine(folder, "export.csv");
        Assert.True(log.WriteToFile(export, WriteMode.Export, null));
        string[] lines = File.ReadAllLines(export);
        Assert.Equal("load", lines[1].Split(',').Last());
        Assert.Equal("304.5", lines[3].Split(',').Last());
    }
}
