using System.Windows.Media;

public static class BrushFactory
{
    /// <summary>
    /// Four tints, from cold blue through pale shades to hot red.
    /// </summary>
    private static Color coldColor = Color.FromRgb(140, 140, 255);
    private static Color coolColor = Color.FromRgb(220, 220, 255);
    private static Color warmColor = Color.FromRgb(255, 220, 220);
    private static Color hotColor = Color.FromRgb(255, 100, 100);

    /// <summary>
    /// A frozen solid brush of the colour, safe to share across threads.
    /// </summary>
    public static SolidColorBrush CreateBrush(Color color)
    {
        var brush = new SolidColorBrush(color);
        brush.Freeze();
        return brush;
    }
}
