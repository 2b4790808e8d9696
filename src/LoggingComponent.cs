/// <summary>
/// A TextTokenizerBase with a static log4net logger named for this type.
/// </summary>
internal sealed class LoggingComponent : TextTokenizerBase
{
    private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(LoggingComponent));
}
