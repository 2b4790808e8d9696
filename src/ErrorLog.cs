using System;
using log4net;

/// <summary>
/// The program's error log. LogHub records failures of the layout and settings files.
/// </summary>
public static class ErrorLog
{
    public static class LogHub
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ErrorLog));

        public static void LogError(Exception ex, string message)
        {
            log.Error(message, ex);
        }
    }
}
