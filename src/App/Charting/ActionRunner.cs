using System;
using System.Windows;

namespace App.Charting
{
    /// <summary>
    /// Runs a piece of work while the progress window shows what is being done.
    /// </summary>
    internal static class ActionRunner
    {
        public static void RunWithProgress(string message, Action action)
        {
            aysw(message, window => action());
        }

        public static void aysw(string message, Action action)
        {
            RunWithProgress(message, action);
        }

        /// <summary>
        /// Shows what a window is busy with while it loads; Track() ends the status once it has.
        /// </summary>
        public static void Track(string message)
        {
            ProgressWindow.Instance?.SetStatusText(message);
        }

        public static void Track()
        {
            ProgressWindow.Instance?.BeginFinish();
        }

        /// <summary>
        /// The work gets the main window as owner for any dialog it opens.
        /// </summary>
        public static void aysw(string message, Action<Window> action)
        {
            ProgressWindow progress = ProgressWindow.Instance;
            progress?.SetStatusText(message);
            try
            {
                action(Application.Current?.MainWindow);
            }
            finally
            {
                progress?.BeginFinish();
            }
        }
    }
}
