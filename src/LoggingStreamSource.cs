using System;
using System.IO;
using Microsoft.Extensions.Logging;

/// <summary>
/// The default stream source (StreamSources.defaultSource): it opens the trouble-code
/// description table of an origin, the file DtcDescriptions.&lt;origin&gt;.txt or else
/// DtcDescriptions.txt beside the program, and logs what it can't open.
/// </summary>
internal sealed class LoggingStreamSource : IStreamSource
{
    private readonly ILogger logger;

    public LoggingStreamSource(ILogger logger)
    {
        this.logger = logger;
    }

    public Stream Open(DtcOrigin origin)
    {
        string file = Path.Combine(AppContext.BaseDirectory, "DtcDescriptions." + origin + ".txt");
        if (!File.Exists(file))
        {
            file = Path.Combine(AppContext.BaseDirectory, "DtcDescriptions.txt");
        }
        try
        {
            return File.OpenRead(file);
        }
        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
        {
            logger?.LogError(ex, "Cannot open " + file);
            return null;
        }
    }
}
