using System.Windows;

namespace App.Charting
{
    /// <summary>
    /// The user's choice when a request meets a frozen tune (ExecutePendingAction): proceed with
    /// the request, write the current view instead, or cancel.
    /// </summary>
    internal sealed class ConfirmContext
    {
        public TuneOptions bevc;

        public void bevd()
        {
            MessageBoxResult result = MessageBox.Show(Application.Current.MainWindow,
                "The tune is frozen." + System.Environment.NewLine + System.Environment.NewLine +
                "Yes: proceed with the request." + System.Environment.NewLine +
                "No: write the current view to the ECU instead." + System.Environment.NewLine +
                "Cancel: turn live tuning off.",
                Application.Current.MainWindow.Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            bevc = result == MessageBoxResult.Yes ? TuneOptions.Proceed
                 : result == MessageBoxResult.No ? TuneOptions.WriteCurrent
                 : TuneOptions.Cancel;
        }
    }
}
