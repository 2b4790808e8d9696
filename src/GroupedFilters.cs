/*
 * A named holder: the name has a getter and setter, and a list of FilterEntry groups starts empty.
 */
using System.Collections.Generic;

public sealed class GroupedFilters : INamedItem
{
    private string name;

    private List<List<FilterEntry>> groups = new List<List<FilterEntry>>();

    public GroupedFilters() { }

    public string GetName()
    {
        return name;
    }

    public void SetName(string name)
    {
        this.name = name;
    }
}
