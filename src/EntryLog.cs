#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

/// <summary>
/// Keeps an in-memory entry list shared by the readers and can optionally mirror each entry to a
/// log file. The entries list guards the list, and this guards the writer, but Record touches the
/// writer while holding only the entries lock.
/// </summary>
internal abstract class EntryLog<T0> : IDisposable where T0 : TransportBase
{
    public abstract string LogFileName { get; }

    public bool IsOpen()
    {
        lock (this)
        {
            return writer != null;
        }
    }

    /// <summary>
    /// Returns every retained entry and moves the read mark to the end, so the next TakeNew returns
    /// only later entries.
    /// </summary>
    public T0[] TakeAll(out int idx)
    {
        lock (entries)
        {
            idx = readIndex = entries.Count;
            return entries.ToArray();
        }
    }

    public T0[] TakeNew(out int index)
    {
        lock (entries)
        {
            index = entries.Count;
            // Counts entries added since the last take. Record clamps readIndex to 0 after
            // trimming, so dropped entries are skipped rather than re-read.
            var num = (readIndex >= 0) ? (entries.Count - readIndex) : entries.Count;
            var array = new T0[num];
            entries.CopyTo(readIndex, array, 0, num);
            readIndex = entries.Count;
            return array;
        }
    }

    public void EnableLogging(bool enabled, string logDirPath)
    {
        lock (this)
        {
            // Re-enabling in the same directory, compared case-insensitively, keeps the open file
            // instead of truncating it with FileMode.Create.
            if (enabled && writer != null && logDirectory.Equals(logDirPath, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            else
            {
                if (writer != null)
                {
                    writer?.Dispose();
                    writer = null;
                }

                if (enabled)
                {
                    logDirectory = logDirPath;
                    try
                    {
                        var path = Path.Combine(logDirectory, LogFileName);
                        // A roughly 1 MB buffer cuts down on disk writes for high-rate logging.
                        // FileShare.Read lets other tools read the log while it is being written.
                        var stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read, 1048560);
                        writer = new StreamWriter(stream, Encoding.UTF8);
                        try
                        {
                            // A failed header write is ignored so logging can still go on.
                            writer.WriteLine(GetLogHeader());
                        }
                        catch (global::System.Exception)
                        {
                        }

                        lineCount = 0u;
                        // The first character of the path root names the drive used by the
                        // free-space check in Record.
                        drive = new DriveInfo(Path.GetPathRoot(path).Substring(0, 1));
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }
    }

    public virtual void Dispose()
    {
        lock (this)
        {
            writer?.Dispose();
            writer = null;
        }
    }

    private static DriveInfo drive;

    private uint lineCount;

    private int readIndex;

    private StreamWriter writer;

    private string logDirectory;

    /// <summary>
    /// Pre-sized to the 110000 trim limit so the list never has to grow during normal use.
    /// </summary>
    protected List<T0> entries = new List<T0>(110000);

    public abstract string GetLogHeader();

    protected EntryLog()
    {
    }

    /// <summary>
    /// The entry is kept even if the file write fails. The log file is checked only every 10000
    /// lines to keep the check cheap.
    /// </summary>
    protected void Record(T0 message)
    {
        lock (entries)
        {
            entries.Add(message);
            message.afzl(ClockTimer.abif());
            if (writer != null)
            {
                try
                {
                    writer.WriteLine(message.GetName());
                }
                catch
                {
                }

                lineCount++;
                if (lineCount % 10000u == 0u)
                {
                    // Logging stops once the file passes 2 GB (int.MaxValue bytes) or free space
                    // falls under 500 MB. It is not reopened automatically.
                    if (writer.BaseStream.Position > 2147483647L)
                    {
                        writer.Dispose();
                        writer = null;
                    }
                    else if (drive != null && drive.AvailableFreeSpace < 500L * 1024L * 1024L)
                    {
                        writer?.Dispose();
                        writer = null;
                    }
                }
            }

            // Trims in batches: when the count goes above 110000, the oldest entries are dropped
            // down to 100000, so the removal runs about once per 10000 adds. readIndex moves back
            // by the same amount so it still points past the already-read entries.
            if (entries.Count > 110000)
            {
                var num = entries.Count - 100000;
                entries.RemoveRange(0, num);
                readIndex -= num;
                if (readIndex < 0)
                {
                    readIndex = 0;
                }
            }
        }
    }

    public virtual void Clear()
    {
        lock (entries)
        {
            entries.Clear();
            readIndex = 0;
        }
    }
}
