/*
 * A colour theme: a kind, six role colours, a border colour, an optional image URI, and two
 * gradient colours parsed from the text table. One constructor copies another palette, one takes a
 * full set of colours, and one picks a random image by name. Each leaves whatever it does not set
 * at its default.
 */
using System;
using System.Windows.Media;

public sealed partial class ThemePalette
{
    private ThemeKind kind;

    /// <summary>
    /// Field initialisers run for every instance before any constructor body, so each palette
    /// parses these texts again, and a text that is not a colour makes construction throw.
    /// </summary>
    public Color StartColor = (Color)ColorConverter.ConvertFromString(ResponseCacheTables.GetText(1728708436));

    public Color EndColor = (Color)ColorConverter.ConvertFromString(ResponseCacheTables.GetText(1648032257));

    private Color firstColor;

    private Color secondColor;

    private Color thirdColor;

    private Color fourthColor;

    private Color fifthColor;

    private Color borderColor;

    private Color sixthColor;

    private Uri imageUri;

    public ThemePalette(ThemePalette other)
    {
        // Copies the kind, every private colour and the image URI, but not StartColor and
        // EndColor, which keep their freshly parsed values.
        SetKind(other.GetKind());
        SetFirstColor(other.GetFirstColor());
        SetSecondColor(other.GetSecondColor());
        SetThirdColor(other.GetThirdColor());
        SetFourthColor(other.GetFourthColor());
        SetFifthColor(other.GetFifthColor());
        BorderColor = other.BorderColor;
        SetSixthColor(other.GetSixthColor());
        SetImageUri(other.GetImageUri());
    }

    /// <summary>
    /// The border comes between fourth and fifth, so callers passing colours by position must keep
    /// that order.
    /// </summary>
    public ThemePalette(ThemeKind kind, Color first, Color second, Color third, Color fourth, Color border, Color fifth, Color sixth)
    {
        SetKind(kind);
        SetFirstColor(first);
        SetSecondColor(second);
        SetThirdColor(third);
        SetFourthColor(fourth);
        SetFifthColor(fifth);
        BorderColor = border;
        SetSixthColor(sixth);
    }

    public ThemePalette()
    {
    }

    /// <summary>
    /// Sets only the image URI; the kind and colours stay at their defaults. Next(imageCount) gives
    /// 0 to imageCount - 1, so with 4 images the name is followed by 0, 1, 2 or 3. A count of 0
    /// always gives 0 and a negative count throws. The joined text must form an absolute URI, or
    /// the Uri constructor throws.
    /// </summary>
    public ThemePalette(string imageName, int imageCount)
    {
        // A new time-seeded Random on each call; on .NET Framework, palettes built in quick
        // succession can share a seed and so pick the same image.
        Random random = new Random();
        SetImageUri(new Uri(ResponseCacheTables.GetText(548708569) + imageName + ResponseCacheTables.GetText(2002202324) + imageName + random.Next(imageCount) + ResponseCacheTables.GetText(1997080720), UriKind.Absolute));
    }

    public Color BorderColor
    {
        get
        {
            return borderColor;
        }
        // Settable only inside the class, so once a palette is built its border stays fixed, while
        // the other colours have public setters.
        private set
        {
            borderColor = value;
        }
    }

    public ThemeKind GetKind() => kind;
    public void SetKind(ThemeKind value) => kind = value;

    public Color GetFirstColor() => firstColor;
    public void SetFirstColor(Color value) => firstColor = value;
    public Color GetSecondColor() => secondColor;
    public void SetSecondColor(Color value) => secondColor = value;
    public Color GetThirdColor() => thirdColor;
    public void SetThirdColor(Color value) => thirdColor = value;
    public Color GetFourthColor() => fourthColor;
    public void SetFourthColor(Color value) => fourthColor = value;
    public Color GetFifthColor() => fifthColor;
    public void SetFifthColor(Color value) => fifthColor = value;
    public Color GetSixthColor() => sixthColor;
    public void SetSixthColor(Color value) => sixthColor = value;

    public Uri GetImageUri() => imageUri;
    public void SetImageUri(Uri value) => imageUri = value;

    /// <summary>
    /// The roles of the colours, in the order the palettes give them: window, control, hover,
    /// text, accent and selection; the subtle and focus shades are the gradient's ends.
    /// </summary>
    public Color GetWindowColor() => firstColor;
    public Color GetControlColor() => secondColor;
    public Color GetHoverColor() => thirdColor;
    public Color GetForegroundColor() => fourthColor;
    public Color GetAccentColor() => fifthColor;
    public Color GetSelectionColor() => sixthColor;
    public Color SubtleColor => StartColor;
    public Color FocusColor => EndColor;
}
