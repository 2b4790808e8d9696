/// <summary>
/// One item of an ItemGroup.
/// </summary>
internal sealed class dlw
{
}
