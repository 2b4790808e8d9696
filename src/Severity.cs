/// <summary>
/// How grave a described code is; zero (None) is left out of its text.
/// </summary>
internal enum Severity
{
    None = 0,
    Info = 1,
    Warning = 2,
    Error = 3
}
