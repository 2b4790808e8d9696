using System.Collections.Generic;

/// <summary>
/// Logged data: the column of each channel name.
/// </summary>
public sealed class IntervalTable
{
    public Dictionary<string, int> ColumnIndices = new Dictionary<string, int>();
}
