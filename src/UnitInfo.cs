using System;

/// <summary>
/// A unit of a unit system given by how many of it make one base unit (1 m is 0.001 km): a base
/// value times the factor is the value in this unit.
/// </summary>
internal sealed class UnitInfo<T0> : IUnitDescriptor<T0>, IDisplayable where T0 : struct, IUnitSystem<T0>
{
    private static readonly IUnitSystem<T0> compuType = default(T0);

    private readonly string unitString;

    internal UnitInfo(ShortCode displayPair, string displayName, string unitString)
        : this(displayPair, displayName, unitString, 1.0, 0)
    {
    }

    internal UnitInfo(ShortCode displayPair, string displayName, string unitString, double perBaseUnit, int displayPrecision)
    {
        DisplayPair = displayPair;
        DisplayName = displayName;
        this.unitString = unitString;
        DisplayPrecision = displayPrecision;
        To1UnitFunc = value => value / perBaseUnit;
        From1UnitFunc = value => value * perBaseUnit;
        fqd.Register(displayPair, this);
    }

    public ShortCode DisplayPair { get; }

    public string DisplayName { get; }

    public int DisplayPrecision { get; }

    public Func<double, double> To1UnitFunc { get; }

    public Func<double, double> From1UnitFunc { get; }

    public IUnitProvider CompuType => compuType;

    public IUnitSystem<T0> GetSystem() => compuType;

    public string GetDisplayText() => unitString;

    public override string ToString() => unitString;

    public string GetDisplayName() => DisplayName;

    public IUnitProvider GetUnitProvider() => CompuType;
}
