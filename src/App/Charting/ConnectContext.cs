using System.Windows;

namespace App.Charting
{
    /// <summary>
    /// The outcome of an in-place tune save (TrySaveTune), shown when it failed.
    /// </summary>
    internal sealed class ConnectContext
    {
        public MainWindow2 berf;

        public EcuErrors.EcuError berg;

        public void berh()
        {
            MessageBox.Show(berf, EcuErrors.GetMessage(berg), berf.Title, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
