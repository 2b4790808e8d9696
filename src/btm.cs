/// <summary>
/// The style of a DisplayOption; None is its default.
/// </summary>
public enum btm
{
    None
}
