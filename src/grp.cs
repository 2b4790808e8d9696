/// <summary>
/// State shared by every <see cref="ApplicationLogger"/>; the logger only creates it.
/// </summary>
internal sealed class grp
{
}
