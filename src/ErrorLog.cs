/// <summary>
/// The program's error logs.
/// </summary>
public static class ErrorLog
{
    public static readonly Logger ErrorLogger = new Logger(log4net.LogManager.GetLogger("ErrorLogger"));

    public static readonly Logger LogHub = new Logger(log4net.LogManager.GetLogger("LogHub"));

    public sealed class Logger
    {
        private readonly log4net.ILog log;

        public Logger(log4net.ILog log)
        {
            this.log = log;
        }

        /// <summary>
        /// Logs an error message.
        /// </summary>
        public void __nbc6c45f48a5b431f81982298(string message)
        {
            this.log.Error(message);
        }
    }
}
