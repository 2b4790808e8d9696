using System;
using System.Windows;

namespace App.Charting
{
    /// <summary>
    /// A failure of OpenTuneFileAsync, logged and shown on the window's thread.
    /// </summary>
    internal sealed class ErrorContext
    {
        public MainWindow2 Owner;

        public Exception Error;

        public void Report()
        {
            ErrorLog.ErrorLogger.Error(Error, Error.Message);
            MessageBox.Show(Owner, Error.Message, Owner.Title, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
