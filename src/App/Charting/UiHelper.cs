using System.Threading;
using System.Windows;
using Microsoft.Extensions.Logging;

namespace App.Charting
{
    /// <summary>
    /// Message boxes and logging for the tool windows.
    /// </summary>
    public static class UiHelper
    {
        private static readonly log4net.ILog LogHub = log4net.LogManager.GetLogger("LogHub");

        /// <summary>
        /// The colour sets a colour choice control can show.
        /// </summary>
        public enum ColorKind
        {
            Default = 0,
            Theme2 = 1,
        }

        /// <summary>
        /// Writes a line to the program's log at the given level.
        /// </summary>
        public static void Log(LogLevel level, string message)
        {
            switch (level)
            {
                case LogLevel.Trace:
                case LogLevel.Debug:
                    LogHub.Debug(message);
                    break;
                case LogLevel.Information:
                    LogHub.Info(message);
                    break;
                case LogLevel.Warning:
                    LogHub.Warn(message);
                    break;
                case LogLevel.Error:
                    LogHub.Error(message);
                    break;
                case LogLevel.Critical:
                    LogHub.Fatal(message);
                    break;
            }
        }

        public static void ShowMessage(Window owner, string message)
        {
            Show(owner, message, MessageBoxImage.None);
        }

        public static void ShowInfo(Window owner, string message)
        {
            Show(owner, message, MessageBoxImage.Information);
        }

        public static void ShowWarning(Window owner, string message)
        {
            Log(LogLevel.Warning, message);
            Show(owner, message, MessageBoxImage.Warning);
        }

        public static void ShowError(Window owner, string message)
        {
            Log(LogLevel.Error, message);
            Show(owner, message, MessageBoxImage.Error);
        }

        /// <summary>
        /// Waits between steps of an ECU operation; callers run it off the UI thread.
        /// </summary>
        public static void Sleep(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        private static void Show(Window owner, string message, MessageBoxImage image)
        {
            string title = owner?.Title ?? string.Empty;
            if (owner != null && owner.IsLoaded)
            {
                MessageBox.Show(owner, message, title, MessageBoxButton.OK, image);
            }
            else
            {
                MessageBox.Show(message, title, MessageBoxButton.OK, image);
            }
        }
    }
}
