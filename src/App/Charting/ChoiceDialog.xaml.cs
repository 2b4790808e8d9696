/*
 * Offers three buttons, each storing one TuneOptions value and closing the window, so a caller
 * reads the choice through GetSelection once the window has closed. Closing any other way leaves
 * selection at its default.
 */
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;

namespace App.Charting;

public sealed partial class ChoiceDialog : Window
{
    private TuneOptions selection;

    public ChoiceDialog()
    {
        InitializeComponent();
    }

    public TuneOptions GetSelection() => selection;

    private void SetSelection(TuneOptions options)
        => selection = options;

    private void OnCaptureBoostClick(object sender, System.Windows.RoutedEventArgs e)
    {
        SetSelection(TuneOptions.CaptureBoost);
        // Marks the routed click as handled so parent elements don't react to it as well.
        e.Handled = true;
        Close();
    }

    private void OnCaptureCruiseClick(object sender, System.Windows.RoutedEventArgs e)
    {
        SetSelection(TuneOptions.CaptureCruise);
        e.Handled = true;
        Close();
    }

    private void OnCancelClick(object sender, System.Windows.RoutedEventArgs e)
    {
        SetSelection(TuneOptions.Cancel);
        e.Handled = true;
        Close();
    }
}
