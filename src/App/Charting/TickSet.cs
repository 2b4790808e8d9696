using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace App.Charting;

/// <summary>
/// The tick labels of one axis of the 3-D surface view along one edge of its box: one text a
/// tick, placed on the view's canvas at the tick's projected screen point.
/// </summary>
public sealed class TickSet
{
    private readonly Canvas canvas;
    private readonly List<TextBlock> labels = new List<TextBlock>();

    public TickSet(Canvas canvas, int count)
    {
        this.canvas = canvas;
        for (int i = 0; i < count; i++)
        {
            TextBlock label = new TextBlock
            {
                IsHitTestVisible = false,
                Foreground = Brushes.Gray,
                FontSize = 10.0
            };
            labels.Add(label);
            canvas.Children.Add(label);
        }
    }

    /// <summary>
    /// Sets the text of label index and centres it on the screen point.
    /// </summary>
    public void Place(int index, string text, Point screen)
    {
        TextBlock label = labels[index];
        label.Text = text;
        label.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        Canvas.SetLeft(label, screen.X - label.DesiredSize.Width / 2.0);
        Canvas.SetTop(label, screen.Y - label.DesiredSize.Height / 2.0);
        label.Visibility = Visibility.Visible;
    }

    public void SetVisible(bool visible)
    {
        foreach (TextBlock label in labels)
        {
            label.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
        }
    }

    public void Remove()
    {
        foreach (TextBlock label in labels)
        {
            canvas.Children.Remove(label);
        }
        labels.Clear();
    }
}
