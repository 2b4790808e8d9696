using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;

namespace App.Charting
{
    /// <summary>
    /// The main window's callbacks that need nothing of the window's state: the notices it shows
    /// on its own thread, the filters of its queries and the work it hands to the thread pool.
    /// </summary>
    internal sealed class DelegateCache
    {
        public static readonly DelegateCache Callbacks = new DelegateCache();

        private static void Notify(string text, MessageBoxImage image = MessageBoxImage.Warning)
        {
            Window owner = Application.Current?.MainWindow;
            if (owner != null)
            {
                MessageBox.Show(owner, text, owner.Title, MessageBoxButton.OK, image);
            }
            else
            {
                MessageBox.Show(text, string.Empty, MessageBoxButton.OK, image);
            }
        }

        public void beul() => Notify("Open a tune before starting a new log.");

        public void beup() => Notify("The log could not be saved.", MessageBoxImage.Error);

        public void beuq() => Notify("Saving the log failed.", MessageBoxImage.Error);

        public void beur() => Notify("The log could not be exported.", MessageBoxImage.Error);

        public void beus() => Notify("Exporting the log failed.", MessageBoxImage.Error);

        public void beut() => Notify("Open a tune before editing the stand-alone logging configuration.");

        public void beuu() => Notify("Open a tune before editing the CAN configuration.");

        public void beuv() => Notify("The tune file could not be opened.", MessageBoxImage.Error);

        public void beuw() => Notify("The comparison tune could not be opened.", MessageBoxImage.Error);

        public void beux() => Notify("The tune could not be saved.", MessageBoxImage.Error);

        public void NotifyNoTuneOnConnect() => Notify("Open a tune before connecting to the ECU.");

        public void NotifyAlreadyConnected() => Notify("The ECU is already connected.", MessageBoxImage.Information);

        public void NotifyNotConnected() => Notify("The ECU is not connected.", MessageBoxImage.Information);

        public void NotifyNoTuneOnReload() => Notify("Open a tune before resetting the layout.");

        public void NotifyNoTuneOnOpen() => Notify("Open a tune before opening a layout.");

        public void NotifyLayoutSaveFailed() => Notify("The layout could not be saved.", MessageBoxImage.Error);

        public void NotifyLayoutSaveAsFailed() => Notify("The layout could not be saved to that file.", MessageBoxImage.Error);

        public void ShowNoTuneLoadedMessage() => Notify("No tune is loaded.");

        public void ShowTuneUpdateFailedMessage() => Notify("The tune could not be updated.", MessageBoxImage.Error);

        /// <summary>
        /// The tabs of a layout group.
        /// </summary>
        public IEnumerable<TabItem2> beud(WindowLayoutState group) => group.uiLayouts;

        /// <summary>
        /// The tabs whose units follow the user's default unit type: those the user built, not
        /// the predefined ones.
        /// </summary>
        public bool beud(TabItem2 tab) => !tab.IsLayoutPredefined;

        public bool IsHostActive(ChildControlHost host) => host != null && host.IsVisible;

        /// <summary>
        /// Releases the logger's device before the ECU is disconnected.
        /// </summary>
        public void RunDisconnectWork() => MainWindow2.GetDataLogger()?.DisconnectExistingConnectedDevice();

        /// <summary>
        /// Ends the playback of a log.
        /// </summary>
        public void RunApplyWork() => MainWindow2.GetDataLogger()?.StopLogging();
    }
}
