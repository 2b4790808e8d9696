/// <summary>
/// One section (primary or secondary) of a clip image header.
/// </summary>
public sealed class SectionInfo
{
}
