using System.Windows;

namespace App.Charting
{
    /// <summary>
    /// The outcome of SaveDataToFile, shown before the save is tried again.
    /// </summary>
    internal sealed class LevelUpdateContext
    {
        public MainWindow2 Owner;

        public EcuErrors.EcuError bevo;

        public void bevp()
        {
            MessageBox.Show(Owner, EcuErrors.GetMessage(bevo), Owner.Title, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
