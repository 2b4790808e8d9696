using System;
using System.Collections.Generic;
using System.IO;
using App.Charting;
using Xunit;

namespace Program.Tests;

public class UnitsExpressionsSettingsTests
{
    private static string TempFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "units-tests-" + Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void ConvertsWithinAUnitGroupAndRefusesAnIncompatiblePair()
    {
        UnitDefinition celsius = UnitConverter.Get(UnitConverter.cpb.Celsius);
        UnitDefinition fahrenheit = UnitConverter.Get(UnitConverter.cpb.Fahrenheit);
        UnitDefinition kelvin = UnitConverter.Get(UnitConverter.cpb.Kelvin);
        UnitDefinition kpa = UnitConverter.Parse(StringTable.vqk(2070991055), false);
        UnitDefinition psi = UnitConverter.Parse(StringTable.vqk(2070991067), false);

        Assert.Equal(212, UnitConverter.Convert(100, celsius, fahrenheit), 9);
        Assert.Equal(100, UnitConverter.Convert(212, fahrenheit, celsius), 9);
        Assert.Equal(373.15, UnitConverter.Convert(100, celsius, kelvin), 9);
        Assert.Equal(14.5038, UnitConverter.Convert(100, kpa, psi), 9);
        Assert.Equal(100, UnitConverter.Convert(14.5038, psi, kpa), 9);

        Assert.Throws<InvalidOperationException>(() => UnitConverter.Convert(1, kpa, celsius));
        // Units without a conversion entry convert only into themselves.
        UnitDefinition amperes = UnitConverter.Get(UnitConverter.cpb.Amperes);
        Assert.Equal(3, UnitConverter.Convert(3, amperes, amperes));
        Assert.ThrowsAny<Exception>(() => UnitConverter.Convert(3, amperes, UnitConverter.Get(UnitConverter.cpb.Volts)));
    }

    [Fact]
    public void ParsingPicksTheUnitOfTheUsersUnitTypeAndFlagsUnknownText()
    {
        string kpa = StringTable.vqk(2070991055);
        Assert.Same(UnitConverter.Get(UnitConverter.cpb.Psi), UnitConverter.Parse(kpa, false, UnitType.Imperial));
        Assert.Same(UnitConverter.Get(UnitConverter.cpb.Kilopascals), UnitConverter.Parse(kpa, false, UnitType.Metric));
        Assert.Same(UnitConverter.Unknown, UnitConverter.ParseUnit("no such unit", true));
        Assert.Contains(StringTable.vqk(2070991067), UnitConverter.GetCompatibleUnits(kpa));
        Assert.DoesNotContain(StringTable.vqk(2070991620), UnitConverter.GetCompatibleUnits(kpa));
    }

    [Fact]
    public void AVirtualMeasurementEvaluatesOverItsInputsAndReportsAMalformedExpression()
    {
        var measurement = new VirtualMeasurement();
        Assert.True(measurement.anez("(Rpm * Map) / 1000 + 2 ^ 3 ^ 2 - 1 - 1", "load", "Load", string.Empty));
        Assert.True(measurement.IsReactive);
        Assert.Equal(3000 * 50 / 1000.0 + 512 - 2, measurement.Evaluate(new Dictionary<string, double> { { "RPM", 3000 }, { "map", 50 } }), 9);
        Assert.Equal(-4, new ExpressionParser("-2^2").Value);
        Assert.Equal(1, new ExpressionParser("3 # 2").Value);

        var broken = new VirtualMeasurement();
        Assert.False(broken.anez("rpm * (map", "broken", "Broken", string.Empty));
        Assert.False(broken.IsReactive);
        Assert.False(broken.IsActual);
        Assert.True(double.IsNaN(broken.Evaluate(new Dictionary<string, double> { { "rpm", 1 } })));
        Assert.Throws<FormatException>(() => new ExpressionParser("rpm map"));
        Assert.False(new VirtualMeasurement().anez("1", " ", string.Empty, string.Empty));
        // A new entry of the editor (Add, then its expression) can be saved.
        Assert.True(new VirtualMeasurement { virtualMeasurementName = "new", originalExpressionString = "rpm / 60" }.IsReactive);
    }

    [Fact]
    public void TheCatalogSavesAndLoadsItsVirtualMeasurements()
    {
        string file = Path.Combine(TempFolder(), "virtual.json");
        var catalog = new Catalog(file);
        var measurement = new VirtualMeasurement();
        measurement.anez("rpm / 60", "rps", "Revolutions per second", "notes");
        catalog.akrg().Add(measurement.virtualMeasurementName, measurement);
        catalog.akrg(null, null);

        VirtualMeasurement loaded = new Catalog(file).GetVirtualMeasurements()["rps"];
        Assert.Equal("Revolutions per second", loaded.virtualMeasurementDisplayName);
        Assert.Equal(50, loaded.Evaluate(new Dictionary<string, double> { { "rpm", 3000 } }), 9);
    }
}
