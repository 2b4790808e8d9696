/*
 * Shows details of one measurement result chosen by modeSelector's index, reading everything from
 * GetTune(). Indices 0 to 4 fill detailsGrid from a single result object. Index 5 fills customGrid
 * from four separate calls, made only while aasr() returns true. When nothing is available, the
 * labels of the visible grid are blanked and a message box is shown. RefreshInfo runs at
 * construction and on every selection change, and Escape closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace App.Charting
{
    public sealed partial class MeasurementInfoWindow : Window
    {
        public MeasurementInfoWindow()
        {
            this.InitializeComponent();

            // Called after InitializeComponent because it reads the named controls.
            this.RefreshInfo();
        }

        private void RefreshInfo()
        {
            MeasurementQueries.MeasurementResult ldr = null;
            int moduleID = 0;
            string name = string.Empty;
            string serial = string.Empty;
            MeasurementQueries.MeasurementResult af = null;

            // Returns early while nameLabel is still unassigned, for a call that arrives before
            // the named controls are connected.
            if (this.nameLabel == null) return;
            // Indices 0 and 2 call blrk, and 1 and 3 call blrt, with false for the lower index and
            // true for the higher. Index 4 calls blrz(true). Any other index, including -1 for no
            // selection, leaves ldr null and leads to the empty-result message.
            switch (this.modeSelector.SelectedIndex)
            {
                default:
                    break;
                case 0:
                    ldr = MainWindow2.GetTune().blrk(false);
                    break;
                case 1:
                    ldr = MainWindow2.GetTune().blrt(false);
                    break;
                case 2:
                    ldr = MainWindow2.GetTune().blrk(true);
                    break;
                case 3:
                    ldr = MainWindow2.GetTune().blrt(true);
                    break;
                case 4:
                    ldr = MainWindow2.GetTune().blrz(true);
                    break;
                case 5:
                    // When aasr() returns false, all four values keep their defaults, which
                    // triggers the empty-result branch below.
                    if (MainWindow2.GetTune().aasr())
                    {
                        moduleID = MainWindow2.GetTune().blqh();
                        name = MainWindow2.GetTune().blro();
                        serial = MainWindow2.GetTune().blrw();
                        af = MainWindow2.GetTune().blqi();
                    }
                    break;

            }
            if (this.modeSelector.SelectedIndex == 5)
            {
                this.detailsGrid.Visibility = Visibility.Collapsed;
                this.customGrid.Visibility = Visibility.Visible;
                // Treated as empty only when all four values are defaults. A single non-default
                // value fills the labels.
                if (moduleID == 0 && string.IsNullOrWhiteSpace(name) && string.IsNullOrWhiteSpace(serial) && af == null)
                {
                    MessageBox.Show(Localizer.vqk(2071405053), Localizer.vqk(2070954301));
                    this.customCountLabel.Content = string.Empty;
                    this.customNameLabel.Content = string.Empty;
                    this.customUnitLabel.Content = string.Empty;
                    this.customValueLabel.Content = string.Empty;
                }
                else
                {

                    this.customCountLabel.Content = moduleID;
                    this.customNameLabel.Content = name;
                    this.customUnitLabel.Content = serial;
                    // A null af leaves customValueLabel with whatever it showed before.
                    if (af != null)
                    {
                        this.customValueLabel.Content = af.angn().bmwo();
                    }
                }
            }
            else
            {
                this.detailsGrid.Visibility = Visibility.Visible;
                this.customGrid.Visibility = Visibility.Collapsed;
                // The labels are cleared before the message box, so the previous selection's
                // values are not left on screen.
                if (ldr == null)
                {
                    this.nameLabel.Content = string.Empty;
                    this.unitLabel.Content = string.Empty;
                    this.minLabel.Content = string.Empty;
                    this.maxLabel.Content = string.Empty;
                    this.averageLabel.Content = string.Empty;
                    this.lastLabel.Content = string.Empty;
                    this.extraLabel.Content = string.Empty;

                    MessageBox.Show(Localizer.vqk(2071404968), Localizer.vqk(2070954301));
                }

                else//update UI
                {
                    // angn() is called again for every label rather than once.
                    this.nameLabel.Content = ldr.angn().anfv();
                    this.unitLabel.Content = ldr.angn().anfw();
                    this.minLabel.Content = ldr.angn().bmwj();
                    this.maxLabel.Content = ldr.angn().bmwn();
                    this.averageLabel.Content = ldr.angn().anfx();
                    this.lastLabel.Content = ldr.angn().anfy();
                    this.extraLabel.Content = ldr.angn().anfz();
                }
            }
        }

        private void cboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.RefreshInfo();
        }

        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Escape closes the window, and it acts on key release.
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }
    }
}
