using System;
using System.IO;
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using Microsoft.Extensions.Logging;

/// <summary>
/// The program's error and event log: a log4net file log in the application log folder
/// (<see cref="ErrorLogger"/>), which is also a Microsoft.Extensions.Logging logger (<see cref="LogHub"/>).
/// </summary>
public static class ErrorLog
{
    private static readonly object sync = new object();

    private static Logger current;

    public static Logger ErrorLogger => GetCurrent();

    /// <summary>
    /// The same log, used through Microsoft.Extensions.Logging.
    /// </summary>
    public static Logger LogHub => GetCurrent();

    /// <summary>
    /// The logger, configured on first use with a file appender in <see cref="AppPaths.GetLogsFolder"/>.
    /// </summary>
    public static Logger GetCurrent()
    {
        lock (sync)
        {
            if (current == null)
            {
                current = new Logger(Configure());
            }
            return current;
        }
    }

    private static ILog Configure()
    {
        Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository(typeof(ErrorLog).Assembly);
        if (!hierarchy.Configured)
        {
            PatternLayout layout = new PatternLayout("%date [%thread] %-5level %message%newline%exception");
            layout.ActivateOptions();
            FileAppender appender = new FileAppender
            {
                File = Path.Combine(AppPaths.GetLogsFolder(), "Program.log"),
                AppendToFile = true,
                Layout = layout,
                LockingModel = new FileAppender.MinimalLock()
            };
            appender.ActivateOptions();
            hierarchy.Root.AddAppender(appender);
            hierarchy.Root.Level = log4net.Core.Level.All;
            hierarchy.Configured = true;
        }
        return LogManager.GetLogger(typeof(ErrorLog).Assembly, "ErrorLog");
    }

    /// <summary>
    /// Writes out what the appenders hold; called when the process is about to end.
    /// </summary>
    public static void Flush()
    {
        foreach (IAppender appender in LogManager.GetRepository(typeof(ErrorLog).Assembly).GetAppenders())
        {
            (appender as IFlushable)?.Flush(5000);
        }
    }

    /// <summary>
    /// Closes the log on exit.
    /// </summary>
    public static void ajby()
    {
        Flush();
        LogManager.GetRepository(typeof(ErrorLog).Assembly).Shutdown();
        lock (sync)
        {
            current = null;
        }
    }

    public sealed class Logger : ILogger
    {
        private readonly ILog log;

        internal Logger(ILog log)
        {
            this.log = log;
        }

        public bool IsActive() => log.Logger.Repository.Configured;

        public void Debug(string message) => log.Debug(message);

        public void Info(string message) => log.Info(message);

        public void Error(string message) => log.Error(message);

        public void Error(object error, string message) => log.Error(message, error as Exception ?? new Exception(Convert.ToString(error)));

        public void Log(Exception ex) => log.Error(ex.Message, ex);

        public void Log(Exception ex, string message) => log.Error(message, ex);

        public void LogError(Exception ex, string message) => log.Error(message, ex);

        public void Report(Exception ex, string message) => log.Error(message, ex);

        public void ReportBug(Exception ex) => log.Fatal(ex.Message, ex);

        public void __nbc6c45f48a5b431f81982298(string message) => log.Error(message);

        public void __nbc6c45f48a5b431f81982298(Exception ex) => log.Error(ex.Message, ex);

        public void __nbc6c45f48a5b431f81982298(Exception ex, string message) => log.Error(message, ex);

        public void __nda5962a084ac109f65fe7732(string message) => log.Info(message);

        public IDisposable BeginScope<TState>(TState state) where TState : notnull => null;

        public bool IsEnabled(LogLevel logLevel) => logLevel != LogLevel.None;

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            string message = formatter(state, exception);
            switch (logLevel)
            {
                case LogLevel.Trace:
                case LogLevel.Debug:
                    log.Debug(message, exception);
                    break;
                case LogLevel.Information:
                    log.Info(message, exception);
                    break;
                case LogLevel.Warning:
                    log.Warn(message, exception);
                    break;
                case LogLevel.None:
                    break;
                default:
                    log.Error(message, exception);
                    break;
            }
        }
    }
}
