/// <summary>
/// One entry of a GroupedFilters group.
/// </summary>
public sealed class FilterEntry
{
}
