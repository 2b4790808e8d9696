/*
 * Code-behind for a small gradient swatch that sets the colours of its two named gradient stops
 * and the angle of its transform.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace App.Charting;

/// <summary>
/// Interaction logic for CharacteristicWidget.xaml
/// </summary>
public sealed partial class GradientPreview : UserControl
{
    public GradientPreview()
    {
        InitializeComponent();
    }

    public void SetGradientColors(Color startColor, Color endColor)
    {
        this.StartStop.Color = startColor;
        this.EndStop.Color = endColor;
    }

    /// <summary>
    /// Giving both stops the same colour makes the swatch show a flat fill.
    /// </summary>
    public void SetGradientColor(Color color)
    {
        this.StartStop.Color = color;
        this.EndStop.Color = color;
    }

    public void SetAngle(double angle)
    {
        this.AngleTransform.Angle = angle;
    }
}
