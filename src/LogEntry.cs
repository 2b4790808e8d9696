using Microsoft.Extensions.Logging;

/// <summary>
/// A message of the application log.
/// </summary>
internal sealed class LogEntry : TransportBase
{
    public LogLevel Level;

    public string Message;

    protected override string GetText()
    {
        return Level + "," + Message;
    }
}
