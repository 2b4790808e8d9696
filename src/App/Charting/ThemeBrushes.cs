/*
 * Holds the application's shared theme brushes as static members and recolours them from a
 * ThemePalette. ApplyPalette changes the Color of the existing brush objects instead of replacing
 * them, so any control or code holding one of these brushes sees the new colour. SelectTheme maps
 * a ThemeKind to one of three built-in palettes; the highlight, danger and transparent brushes are
 * set once at type initialization and no palette changes them.
 */
using System.Windows.Media;

namespace App.Charting;

public sealed class ThemeBrushes {
    /// <summary>
    /// Holds ThemeKind's default value until a palette is applied.
    /// </summary>
    private static ThemeKind currentTheme;

    public static ThemeKind GetCurrentTheme() {
        return currentTheme;
    }
    private static void SetCurrentTheme(ThemeKind theme) {
        currentTheme = theme;
    }

    /// <summary>
    /// Each recoloured brush starts as an empty instance, so ApplyPalette always has an object
    /// whose Color it can set.
    /// </summary>
    public static SolidColorBrush WindowBrush { get; private set; } = new();

    public static SolidColorBrush GetForegroundBrush() {
        return foregroundBrush;
    }

    private static void SetForegroundBrush(SolidColorBrush brush) {
        foregroundBrush = brush;
    }
    private static SolidColorBrush foregroundBrush = new();
    public static SolidColorBrush GetAccentBrush() {
        return accentBrush;
    }
    private static void SetAccentBrush(SolidColorBrush brush) {
        accentBrush = brush;
    }
    private static SolidColorBrush accentBrush = new();

    public static SolidColorBrush ControlBrush { get; private set; } = new();

    public static SolidColorBrush GetHoverBrush() {
        return hoverBrush;
    }

    private static void SetHoverBrush(SolidColorBrush brush) {
        hoverBrush = brush;
    }
    private static SolidColorBrush hoverBrush = new();

    public static SolidColorBrush BorderColor { get; private set; } = new();

    /// <summary>
    /// Built once from a table string; ApplyPalette leaves it unchanged.
    /// </summary>
    public static SolidColorBrush HighlightBrush { get; private set; } = BrushFactory.CreateBrush(ResponseCacheTables.GetString(1379805210));

    public static SolidColorBrush GetDangerBrush() {
        return dangerBrush;
    }

    private static void SetDangerBrush(SolidColorBrush brush) {
        dangerBrush = brush;
    }
    /// <summary>
    /// Fixed red and transparent brushes that no palette changes.
    /// </summary>
    private static SolidColorBrush dangerBrush = BrushFactory.CreateBrush(System.Windows.Media.Colors.Red);

    public static SolidColorBrush GetTransparentBrush() {
        return transparentBrush;
    }

    private static void SetTransparentBrush(SolidColorBrush brush) {
        transparentBrush = brush;
    }
    private static SolidColorBrush transparentBrush = BrushFactory.CreateBrush(System.Windows.Media.Colors.Transparent);

    public static System.Uri GetThemeUri() {
        return themeUri;
    }
    private static void SetThemeUri(System.Uri uri) {
        themeUri = uri;
    }
    /// <summary>
    /// Null until the first palette is applied.
    /// </summary>
    private static System.Uri themeUri;

    public static SolidColorBrush GetSelectionBrush() {
        return selectionBrush;
    }
    private static void SetSelectionBrush(SolidColorBrush brush) {
        selectionBrush = brush;
    }
    private static SolidColorBrush selectionBrush = new();

    public static SolidColorBrush GetSubtleBrush() {
        return subtleBrush;
    }

    /// <summary>
    /// Unlike the other setters this one is public; replacing the instance means later palettes
    /// recolour the new brush, not the one handed out before.
    /// </summary>
    public static void SetSubtleBrush(SolidColorBrush brush) {
        subtleBrush = brush;
    }
    private static SolidColorBrush subtleBrush = new();

    /// <summary>
    /// The public setter has the same effect: ApplyPalette recolours whatever FocusBrush holds at
    /// that moment.
    /// </summary>
    public static SolidColorBrush FocusBrush { get; set; } = new();


    /// <summary>
    /// A ThemeKind without a case here changes nothing, leaving the previous colours in place.
    /// </summary>
    public static void SelectTheme(ThemeKind theme) {
        switch (theme) {
            case ThemeKind.Dark: {
                ApplyPalette(darkPalette);
                break;
            }
            case ThemeKind.Light: {
                ApplyPalette(lightPalette);
                break;
            }
            case ThemeKind.CatMeme: {
                ApplyPalette(catMemePalette);
                break;
            }
        }
    }

    //Predefined Templates

    private static ThemePalette darkPalette = new ThemePalette(ThemeKind.Dark, System.Windows.Media.Colors.Black, BrushFactory.ParseColor(ResponseCacheTables.GetString(1826219250)), BrushFactory.ParseColor(ResponseCacheTables.GetString(670746802)), System.Windows.Media.Colors.White,
        System.Windows.Media.Colors.White, System.Windows.Media.Colors.Red, BrushFactory.ParseColor(ResponseCacheTables.GetString(836123132)));

    /// <summary>
    /// Like the dark palette, built during type initialization from fixed colours and table strings
    /// parsed by BrushFactory; SelectTheme reuses these same instances on every call.
    /// </summary>
    private static ThemePalette lightPalette = new ThemePalette(ThemeKind.Light, System.Windows.Media.Colors.White, BrushFactory.ParseColor(ResponseCacheTables.GetString(1563265662)), BrushFactory.ParseColor(ResponseCacheTables.GetString(2108228123)), System.Windows.Media.Colors.Black,
        System.Windows.Media.Colors.Black, System.Windows.Media.Colors.Red, BrushFactory.ParseColor(ResponseCacheTables.GetString(2088229820)));

    private static ThemePalette catMemePalette = new ThemePalette(ThemeKind.CatMeme, System.Windows.Media.Colors.White, BrushFactory.ParseColor(ResponseCacheTables.GetString(966787504)), BrushFactory.ParseColor(ResponseCacheTables.GetString(34945495)), System.Windows.Media.Colors.Black,
        System.Windows.Media.Colors.Black, System.Windows.Media.Colors.Red, BrushFactory.ParseColor(ResponseCacheTables.GetString(874802848)));

    /// <summary>
    /// Records the palette's kind and image URI, then sets the colour of nine brushes. Being
    /// public, it also lets a caller apply a custom palette without going through SelectTheme.
    /// </summary>
    public static void ApplyPalette(ThemePalette palette) {
        SetCurrentTheme(palette.GetKind());
        WindowBrush.Color = palette.GetWindowColor();
        GetForegroundBrush().Color = palette.GetForegroundColor();
        GetAccentBrush().Color = palette.GetAccentColor();
        ControlBrush.Color = palette.GetControlColor();
        GetHoverBrush().Color = palette.GetHoverColor();
        BorderColor.Color = palette.BorderColor;
        SetThemeUri(palette.GetImageUri());
        GetSelectionBrush().Color = palette.GetSelectionColor();
        GetSubtleBrush().Color = palette.SubtleColor;
        FocusBrush.Color = palette.FocusColor;
    }
}
