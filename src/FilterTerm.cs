/// <summary>
/// One term of a GroupedFilter group.
/// </summary>
public sealed class FilterTerm
{
}
