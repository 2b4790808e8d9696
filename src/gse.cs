/// <summary>
/// The kind of a DisplayOption; None is its default.
/// </summary>
public enum gse
{
    None
}
