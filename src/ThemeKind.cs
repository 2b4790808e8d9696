/// <summary>The colour themes of the program.</summary>
public enum ThemeKind
{
    Dark,
    Light,
    CatMeme
}
