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

    public static SolidColorBrush CreateBrush(Color color) => new SolidColorBrush(color);
    public static SolidColorBrush CreateBrush(string text) => CreateBrush(ParseColor(text));
    public static SolidColorBrush Create(Color color) => CreateBrush(color);
    public static SolidColorBrush FromColor(Color color) => CreateBrush(color);
    public static SolidColorBrush GetSolidBrush(Color color) => CreateBrush(color);
    public static SolidColorBrush wcm(Color color) => CreateBrush(color);

    /// <summary>The colour of a solid brush; other brushes give transparent.</summary>
    public static Color GetColor(Brush brush) => brush is SolidColorBrush solid ? solid.Color : Colors.Transparent;

    /// <summary>The colour written as text (a name or #hex); black when the text names none.</summary>
    public static Color ParseColor(string text)
    {
        try
        {
            return (Color)ColorConverter.ConvertFromString(text);
        }
        catch (System.FormatException)
        {
            return Colors.Black;
        }
    }

    /// <summary>
    /// How a value differs from its reference: raised values run from the warm to the hot tint,
    /// lowered ones from the cool to the cold tint, by the share of the range the change takes.
    /// </summary>
    public static Color GetDifferenceColor(double reference, double value, double low, double high)
    {
        double span = System.Math.Abs(high - low);
        double share = span > 0 ? System.Math.Min(1, System.Math.Abs(value - reference) / span) : 1;
        return value >= reference ? Mix(warmColor, hotColor, share) : Mix(coolColor, coldColor, share);
    }

    public static Color GetChangeColor(double reference, double value, double low, double high) => GetDifferenceColor(reference, value, low, high);
    public static Color CreateDifferenceColor(double reference, double value, double low, double high) => GetDifferenceColor(reference, value, low, high);

    private static Color Mix(Color from, Color to, double share)
    {
        return Color.FromRgb((byte)(from.R + (to.R - from.R) * share), (byte)(from.G + (to.G - from.G) * share), (byte)(from.B + (to.B - from.B) * share));
    }
}
