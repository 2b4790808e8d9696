using System.Collections.Generic;

/// <summary>
/// A table of the ASAP2 module: its nodes of one kind, by name.
/// </summary>
public sealed class AxisTable : SortedDictionary<string, CharacteristicInfo>
{
}
