using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using App.Charting;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;

public sealed partial class ChartData
{
    /// <summary>
    /// The spans of the zoom levels, in seconds. Set here, before any instance exists, because
    /// every instance sizes its chunk lists by it.
    /// </summary>
    static ChartData()
    {
        ChartData.TimeScales = new double[] { 1d, 2d, 5d, 10d, 20d, 30d, 60d, 120d, 300d, 600d, 1200d, 3600d };
    }

    private readonly List<string> sourceFiles = new List<string>();

    private void Initialize()
    {
        lock (this.SyncRoot)
        {
            this.samples.Clear();
            this.calibrations.Clear();
            this.sourceFiles.Clear();
            this.Duration = 0d;
            for (int i = 0; i < this.calibrationBuckets.Length; i++)
            {
                this.calibrationBuckets[i] = new List<CalibrationData>();
            }
        }
    }

    /// <summary>
    /// Remembers a file the log was read from; its name becomes the log's name.
    /// </summary>
    private void AddSourceFile(string fileName)
    {
        this.sourceFiles.Add(fileName);
        this.name = Path.GetFileName(fileName);
    }

    private string GetLogFileName()
    {
        return this.sourceFiles.Count > 0 ? Path.GetFileName(this.sourceFiles[this.sourceFiles.Count - 1]) : string.Empty;
    }

    /// <summary>
    /// Sets the channels of a log that is about to be recorded.
    /// </summary>
    public void SetChannels(IEnumerable<string> names)
    {
        lock (this.SyncRoot)
        {
            this.ChannelNames = names.ToArray();
            this.ChannelIndex = new Dictionary<string, int>();
            for (int i = 0; i < this.ChannelNames.Length; i++)
            {
                this.ChannelIndex[this.ChannelNames[i]] = i;
            }
        }
    }

    /// <summary>
    /// Sets the channels of a log read from the unit, in their order there.
    /// </summary>
    public void AddChannels(List<ParsedChannel> channels)
    {
        this.SetChannels(channels.Select(c => c.GetMeasurement().Name));
    }

    public int Count
    {
        get
        {
            lock (this.SyncRoot)
            {
                return this.samples.Count;
            }
        }
    }

    /// <summary>
    /// True while the log holds no sample, so there is nothing to save.
    /// </summary>
    public bool blww()
    {
        return this.Count == 0;
    }

    /// <summary>
    /// Appends a sample and files it into the current chunk of every zoom level.
    /// </summary>
    public void AddSample(SignalData sample)
    {
        lock (this.SyncRoot)
        {
            if (sample.bbee == null)
            {
                sample.bbee = new double[this.ChannelNames.Length];
            }
            if (sample.bbef == null)
            {
                sample.bbef = new bool[sample.bbee.Length];
            }
            this.samples.Add(sample);
            this.Duration = Math.Max(this.Duration, sample.bbec);
            for (int level = 0; level < ChartData.TimeScales.Length; level++)
            {
                List<CalibrationData> chunks = this.calibrationBuckets[level];
                double width = ChartData.TimeScales[level] / 10d;
                if (chunks.Count == 0 || sample.bbec >= chunks[chunks.Count - 1].aivj + width)
                {
                    CalibrationData chunk = new CalibrationData(Math.Floor(sample.bbec / width) * width, ChartData.TimeScales[level]);
                    chunks.Add(chunk);
                    if (level == 0)
                    {
                        this.calibrations.Add(chunk);
                    }
                }
                chunks[chunks.Count - 1].aivf.Add(sample);
            }
        }
    }

    /// <summary>
    /// Appends a row of values at a time in seconds; a missing value is flagged and holds NaN.
    /// </summary>
    public void AddSample(double?[] values, double time, double[] virtualValues, bool fillGaps)
    {
        SignalData sample = new SignalData();
        sample.bbec = time;
        sample.bbee = new double[values.Length];
        sample.bbef = new bool[values.Length];
        sample.bbeg = virtualValues;
        for (int i = 0; i < values.Length; i++)
        {
            sample.bbee[i] = values[i] ?? double.NaN;
            sample.bbef[i] = !values[i].HasValue && fillGaps;
        }
        this.AddSample(sample);
    }

    internal void FinishLoading()
    {
        lock (this.SyncRoot)
        {
            this.samples.Sort((a, b) => a.bbec.CompareTo(b.bbec));
            SignalData[] sorted = this.samples.ToArray();
            this.samples.Clear();
            this.calibrations.Clear();
            this.Duration = 0d;
            for (int i = 0; i < this.calibrationBuckets.Length; i++)
            {
                this.calibrationBuckets[i] = new List<CalibrationData>();
            }
            foreach (SignalData sample in sorted)
            {
                this.AddSample(sample);
            }
        }
    }

    public SignalData GetSample(int index)
    {
        lock (this.SyncRoot)
        {
            return this.samples[index];
        }
    }

    /// <summary>
    /// The index of the last sample at or before the time, or 0.
    /// </summary>
    public int FindIndex(double time)
    {
        lock (this.SyncRoot)
        {
            int low = 0;
            int high = this.samples.Count - 1;
            int found = 0;
            while (low <= high)
            {
                int middle = (low + high) / 2;
                if (this.samples[middle].bbec <= time)
                {
                    found = middle;
                    low = middle + 1;
                }
                else
                {
                    high = middle - 1;
                }
            }
            return found;
        }
    }

    /// <summary>
    /// The samples from the first time to the second, both included.
    /// </summary>
    public List<SignalData> FindSamples(double from, double to)
    {
        lock (this.SyncRoot)
        {
            return this.samples.Where(s => s.bbec >= from && s.bbec <= to).ToList();
        }
    }

    public List<SignalData> GetItems(Tuple<double, double> range, bool filtered)
    {
        return range == null ? this.GetAllItems() : this.FindSamples(range.Item1, range.Item2);
    }

    public List<SignalData> GetAllItems()
    {
        lock (this.SyncRoot)
        {
            return new List<SignalData>(this.samples);
        }
    }

    /// <summary>
    /// The chunks of a zoom level that overlap the view from start over the level's span.
    /// </summary>
    public List<CalibrationData> GetChunks(int level, double start)
    {
        lock (this.SyncRoot)
        {
            double end = start + ChartData.TimeScales[level];
            double width = ChartData.TimeScales[level] / 10d;
            return this.calibrationBuckets[level].Where(c => c.aivj + width > start && c.aivj <= end).ToList();
        }
    }

    /// <summary>
    /// Writes the log: PlainText as text, Archive as a .tar.gz holding that text, SaveAs by the
    /// file's ending (the archive ending gives an archive, anything else text), Export as text
    /// with virtual channels, Json as one JSON document. False when cancelled or failed.
    /// </summary>
    public bool WriteToFile(string fileName, WriteMode mode, CancellationToken? cancellation)
    {
        try
        {
            if (mode == WriteMode.SaveAs)
            {
                mode = fileName.ToLower().EndsWith(ResponseCacheTables.zeu(839795003)) ? WriteMode.Archive : WriteMode.PlainText;
            }
            string text;
            lock (this.SyncRoot)
            {
                text = mode == WriteMode.Json ? this.ToJson() : this.ToText(mode == WriteMode.Export, cancellation);
            }
            if (text == null || (cancellation.HasValue && cancellation.Value.IsCancellationRequested))
            {
                return false;
            }
            if (mode == WriteMode.Archive)
            {
                byte[] content = Encoding.ASCII.GetBytes(text);
                using (FileStream file = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                using (GZipOutputStream gzip = new GZipOutputStream(file))
                using (TarOutputStream tar = new TarOutputStream(gzip, Encoding.ASCII))
                {
                    TarEntry entry = TarEntry.CreateTarEntry(Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(fileName)) + ResponseCacheTables.zeu(530773526));
                    entry.Size = content.Length;
                    tar.PutNextEntry(entry);
                    tar.Write(content, 0, content.Length);
                    tar.CloseEntry();
                }
            }
            else
            {
                File.WriteAllText(fileName, text, Encoding.ASCII);
            }
            if (mode != WriteMode.Export)
            {
                this.AddSourceFile(fileName);
            }
            return true;
        }
        catch (IOException)
        {
            return false;
        }
        catch (UnauthorizedAccessException)
        {
            return false;
        }
    }

    /// <summary>
    /// The text form the loading constructor reads: the header marker, the header line (time label
    /// and channel names), the data marker, then one row a sample; flagged cells stay empty.
    /// </summary>
    private string ToText(bool withVirtual, CancellationToken? cancellation)
    {
        StringBuilder text = new StringBuilder();
        string[] names = withVirtual ? this.ChannelNames.Concat(this.VirtualMeasurements.Select(v => v.virtualMeasurementName)).ToArray() : this.ChannelNames;
        text.Append(ResponseCacheTables.zeu(58640600)).Append("\r\n");
        text.Append(StringTable.vqk(2070992035)).Append(',').Append(string.Join(",", names)).Append("\r\n");
        text.Append(ResponseCacheTables.zeu(2104202310)).Append("\r\n");
        foreach (SignalData sample in this.samples)
        {
            if (cancellation.HasValue && cancellation.Value.IsCancellationRequested)
            {
                return null;
            }
            text.Append(sample.bbec.ToString("R"));
            for (int i = 0; i < this.ChannelNames.Length; i++)
            {
                text.Append(',');
                if (sample.bbef != null && sample.bbef[i])
                {
                    continue;
                }
                text.Append(double.IsNaN(sample.bbee[i]) ? StringTable.vqk(2070991964) : sample.bbee[i].ToString("R"));
            }
            if (withVirtual)
            {
                for (int i = 0; i < this.VirtualMeasurements.Length; i++)
                {
                    text.Append(',');
                    if (sample.bbeg != null && i < sample.bbeg.Length)
                    {
                        text.Append(sample.bbeg[i].ToString("R"));
                    }
                }
            }
            text.Append("\r\n");
        }
        return text.ToString();
    }

    private string ToJson()
    {
        return JsonSerializer.Serialize(new
        {
            channels = this.ChannelNames,
            samples = this.samples.Select(s => new { time = s.bbec, values = s.bbee.Select((v, i) => s.bbef[i] || double.IsNaN(v) ? (double?)null : v).ToArray() }).ToArray()
        });
    }
}

public sealed partial class ChartData
{
    public ChartData()
    {
        this.Initialize();
    }

    public ChartData(string fileName)
    {
        WriteMode mode = WriteMode.None;
        // The extension check is case-insensitive. A name matching neither suffix leaves mode at
        // None and is rejected below, after Initialize has already run.
        if (fileName.ToLower().EndsWith(ResponseCacheTables.zeu(521203546)))
        {
            mode = WriteMode.PlainText;
        }
        else if (fileName.ToLower().EndsWith(ResponseCacheTables.zeu(839795003)))
        {
            mode = WriteMode.Archive;
        }
        this.Initialize();

        string[] lines;
        if (mode == WriteMode.PlainText)
        {
            lines = File.ReadAllLines(fileName);
        }
        else if (mode == WriteMode.Archive)
        {
            using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (GZipInputStream gzip = new GZipInputStream(file))
            {
                TarInputStream tar = new TarInputStream(gzip);
                TarEntry entry = tar.GetNextEntry();
                // Only the first tar entry is read, and it must end with the expected suffix. Any
                // later entries are ignored.
                if (entry == null || !entry.Name.EndsWith(ResponseCacheTables.zeu(530773526)))
                {
                    throw new Exception(ResponseCacheTables.zeu(619857459));
                }
                using (MemoryStream buffer = new MemoryStream())
                {
                    tar.CopyEntryContents(buffer);
                    // The entry is decoded as ASCII and split with a regex, so lines from the
                    // archive and from the plain-text path can end differently.
                    lines = Regex.Split(Encoding.ASCII.GetString(buffer.ToArray()), ResponseCacheTables.zeu(1281113407));
                }
                tar.Close();
            }
            this.AddSourceFile(fileName);
        }
        else
        {
            throw new Exception(ResponseCacheTables.zeu(1553621999));
        }

        int index = 0;
        while (index < lines.Length && !lines[index].StartsWith(ResponseCacheTables.zeu(58640600)))
        {
            index++;
        }
        if (index >= lines.Length)
        {
            throw new Exception();
        }

        // The header is the line after the marker. Trim drops trailing commas so a trailing comma
        // yields no empty channel name. For example, "T,A,B," gives ["T","A","B"]: the first field
        // must equal the fixed label, and A and B become channels 0 and 1.
        string[] header = lines[index + 1].Trim(',').Split(',');
        if (header[0] != StringTable.vqk(2070992035))
        {
            ErrorLog.LogHub.__nbc6c45f48a5b431f81982298(ResponseCacheTables.zeu(1188569926));
            throw new Exception();
        }
        this.ChannelNames = new string[header.Length - 1];
        this.ChannelIndex = new Dictionary<string, int>();
        for (int i = 0; i < this.ChannelNames.Length; i++)
        {
            this.ChannelNames[i] = header[i + 1];
            // A repeated channel name aborts the load. ChannelIndex uses the default comparer, so
            // names differing only in case are kept as separate channels.
            if (this.ChannelIndex.ContainsKey(this.ChannelNames[i]))
            {
                ErrorLog.LogHub.__nbc6c45f48a5b431f81982298(ResponseCacheTables.zeu(1565061723));
                throw new Exception();
            }
            this.ChannelIndex.Add(this.ChannelNames[i], i);
        }

        // This search resumes at the header marker line, so the data marker must appear after it.
        // The increment below skips the marker line itself.
        while (index < lines.Length && !lines[index].StartsWith(ResponseCacheTables.zeu(2104202310)))
        {
            index++;
        }
        if (index >= lines.Length)
        {
            throw new Exception();
        }
        index++;

        for (; index < lines.Length; index++)
        {
            if (string.IsNullOrEmpty(lines[index]))
            {
                continue;
            }
            SignalData sample = new SignalData();
            // Each data row needs at least ChannelNames.Length + 1 comma-separated fields. The
            // first field is parsed with the current culture.
            string[] values = lines[index].Split(',');
            sample.bbec = double.Parse(values[0]);
            sample.bbee = new double[this.ChannelNames.Length];
            sample.bbef = new bool[this.ChannelNames.Length];
            for (int column = 0; column < this.ChannelNames.Length; column++)
            {
                // This token is stored as NaN and counts as a real sample, so it is not
                // gap-filled. Any interpolation that uses it as an endpoint also yields NaN.
                if (values[column + 1] == StringTable.vqk(2070991964))
                {
                    sample.bbee[column] = double.NaN;
                }
                else if (!double.TryParse(values[column + 1], out sample.bbee[column]))
                {
                    // A failed TryParse leaves 0 in the slot and flags the cell. The pass below
                    // overwrites flagged cells only when a valid sample lies on both sides.
                    sample.bbef[column] = true;
                }
            }
            this.AddSample(sample);
        }

        // Interpolation defaults to on. When a tune is loaded and the channel's mode is TAB_VERB,
        // it is forced off and that choice is written back to the channel settings and the logging
        // channel. Otherwise the logging channel's own flag decides.
        for (int channel = 0; channel < this.ChannelNames.Length; channel++)
        {
            int previous = -1;
            bool interpolate = true;
            LoggingChannel loggingChannel = MainWindow2.GetLayout().loggingChannelManager.oeb(this.ChannelNames[channel]);
            if (MainWindow2.GetTune() != null)
            {
                MeasurementInfo info = MainWindow2.GetTune().blrf(this.ChannelNames[channel]);
                if (info != null && info.biqo.biuf == InterpolationMode.TAB_VERB)
                {
                    ChannelSettingsControl.SetInterpolateForChannel(this.ChannelNames[channel], false);
                    if (loggingChannel != null)
                    {
                        loggingChannel.interpolateChannel = false;
                    }
                    interpolate = false;
                }
                else if (loggingChannel != null)
                {
                    interpolate = loggingChannel.interpolateChannel;
                }
            }
            else if (loggingChannel != null)
            {
                interpolate = loggingChannel.interpolateChannel;
            }

            // Gap filling is linear on the first column. With previous at t=1.0, v=10, current at
            // t=3.0, v=20, and a gap row at t=2.0, the weight is 0.5 and the value is 15. Flagged
            // rows before the first valid sample or after the last keep 0.
            for (int row = 0; row < this.samples.Count; row++)
            {
                SignalData current = this.samples[row];
                if (current.bbef[channel])
                {
                    continue;
                }
                if (previous >= 0)
                {
                    for (int gap = previous + 1; gap < row; gap++)
                    {
                        double weight;
                        // When interpolation is off, or both endpoints share the same first-column
                        // value, the weight is 0. The gap then holds the previous value as a step
                        // and the division by zero is avoided.
                        if (interpolate && current.bbec != this.samples[previous].bbec)
                        {
                            weight = (this.samples[gap].bbec - this.samples[previous].bbec) / (current.bbec - this.samples[previous].bbec);
                        }
                        else
                        {
                            weight = 0d;
                        }
                        this.samples[gap].bbee[channel] = this.samples[previous].bbee[channel] * (1d - weight) + this.samples[row].bbee[channel] * weight;
                    }
                }
                previous = row;
            }
        }

        this.FinishLoading();
        // This needs at least one sample. An empty data section makes this index throw.
        this.Duration = this.samples[this.samples.Count - 1].bbec;
    }

    public string LogFileName
    {
        get
        {
            return this.GetLogFileName();
        }
    }

    public static double[] TimeScales;

    public double Duration;

    private string name = ResponseCacheTables.zeu(1472240372);

    private List<SignalData> samples = new List<SignalData>();

    private List<CalibrationData> calibrations = new List<CalibrationData>();

    public string[] ChannelNames = new string[0];

    public VirtualMeasurement[] VirtualMeasurements = new VirtualMeasurement[0];

    public Dictionary<string, int> ChannelIndex = new Dictionary<string, int>();

    public Dictionary<string, int> VirtualIndex = new Dictionary<string, int>();

    public object SyncRoot = new object();

    /// <summary>
    /// TimeScales must be assigned before any ChartData is constructed, because this initializer
    /// reads its Length.
    /// </summary>
    private List<CalibrationData>[] calibrationBuckets = new List<CalibrationData>[ChartData.TimeScales.Length];
}
