using System.Collections.Generic;

/// <summary>
/// One unit of <see cref="UnitConverter"/>; there is one instance a unit, so instances compare by
/// reference.
/// </summary>
public sealed class UnitDefinition
{
    public UnitConverter.cpb Unit { get; }

    internal UnitDefinition(UnitConverter.cpb unit)
    {
        Unit = unit;
    }

    /// <summary>
    /// The text under which the unit is parsed and listed.
    /// </summary>
    public string bmng => UnitConverter.KeyOf(Unit);

    public string __n1ebdec4178d269971a41c35e() => bmng;

    public string GetSymbol() => UnitConverter.SymbolOf(Unit);

    public string GetName() => UnitConverter.NameOf(Unit);

    public string Format() => GetSymbol();

    public List<UnitDefinition> GetUnits() => UnitConverter.GetUnits(this);

    public override string ToString() => GetSymbol();
}
