/*
 * A named item that keeps a name and a list of filter-term groups, each group paired with a
 * number.
 */
using System.Collections.Generic;

public sealed class GroupedFilter : INamedItem
{
	private string name;

	private List<(List<FilterTerm>, double)> groups = new List<(List<FilterTerm>, double)>();

	public string GetName()
	{
		return name;
	}

	public void SetName(string name)
	{
		this.name = name;
	}
}
