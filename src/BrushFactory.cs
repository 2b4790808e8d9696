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
}
