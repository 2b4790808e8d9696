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
