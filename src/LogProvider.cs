/*
 * Abstract log sink base that stores a name, a LogLevel and a LogTarget through plain setters;
 * HeaderPrefix is a newline followed by a text-table string.
 */
using System;
using Microsoft.Extensions.Logging;

internal abstract class LogProvider : ILogSink
{
    private string name;
    private LogLevel level;
    private bool enabled;

    protected LogProvider()
    {
    }

    protected static readonly string HeaderPrefix = string.Concat(Environment.NewLine, TextTables.wfg(1109750462));

    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
        }
    }

    public void SetLevel(LogLevel level)
    {
        this.level = level;
    }

    public void Attach(LogTarget target)
    {
        this.target = target;
    }

    private LogTarget target;
}
