/// <summary>
/// The colour themes ThemeBrushes.SelectTheme applies.
/// </summary>
public enum ThemeKind
{
    Dark,
    Light,
    CatMeme
}
