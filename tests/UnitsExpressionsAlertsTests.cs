using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json.Nodes;
using App.Charting;
using Xunit;

namespace Program.Tests;

[Collection("Window tune")]
public class UnitsExpressionsAlertsTests
{
    private static string TempFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "units-tests-" + Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void AlertsSaveLoadAndTriggerWhenTheMeasurementCrossesTheOperand()
    {
        string file = Path.Combine(TempFolder(), "alerts.json");
        var service = new CalibrationService(file);
        Assert.Empty(service.GetAlerts());
        service.SetAlerts(new List<Alert>
        {
            new Alert { alertName = "Hot", measurementName = "CoolantTemp", measurementUnit = "C", comparisonOperator = Alert.ComparisonOperator.GreaterThan, comparisonOperand = 105 },
            new Alert { alertName = "Off", measurementName = "CoolantTemp", comparisonOperator = Alert.ComparisonOperator.LessThan, comparisonOperand = 0, IsEnabled = false }
        });
        service.SaveAlerts(null, null);

        List<Alert> loaded = new CalibrationService(file).GetAlerts();
        Assert.Equal(2, loaded.Count);
        Alert hot = loaded[0];
        Assert.Equal("Hot", hot.alertName);
        Assert.Equal(Alert.ComparisonOperator.GreaterThan, hot.comparisonOperator);
        Assert.Equal(105, hot.comparisonOperand);
        Assert.False(loaded[1].IsEnabled);

        var log = new ChartData();
        log.ChannelIndex["Rpm"] = 0;
        log.ChannelIndex["CoolantTemp"] = 1;
        Assert.False(hot.IsTriggered(new SignalData { bbee = new[] { 3000.0, 90.0 } }, log));
        Assert.True(hot.IsTriggered(new SignalData { bbee = new[] { 3000.0, 110.0 } }, log));
        Assert.True(hot.aiwk());
        Assert.True(hot.aiwl());
    }

    [Fact]
    public void AnAlertInAnotherUnitComparesTheValueConvertedIntoIt()
    {
        // The tune gives CoolantTemp in degC; the alert asks for > 220 degF (104.4 degC).
        string path = Path.Combine(TempFolder(), "alerts.tune");
        File.WriteAllText(path, new JsonObject
        {
            ["Format"] = "Default",
            ["Properties"] = new JsonObject { ["Name"] = "alerts", ["Version"] = "1.0.0" },
            ["Measurements"] = new JsonArray { new JsonObject { ["Name"] = "CoolantTemp", ["DataType"] = "FLOAT32_IEEE", ["Unit"] = UnitConverter.Get(UnitConverter.cpb.Celsius).bmng } },
            ["Characteristics"] = new JsonArray()
        }.ToJsonString());
        Tune tune = new Tune(path, true);
        typeof(MainWindow2).GetMethod("SetTune", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { tune });
        try
        {
            var alert = new Alert { measurementName = "CoolantTemp", measurementUnit = UnitConverter.Get(UnitConverter.cpb.Fahrenheit).bmng, comparisonOperator = Alert.ComparisonOperator.GreaterThan, comparisonOperand = 220 };
            var log = new ChartData();
            log.ChannelIndex["CoolantTemp"] = 0;
            Assert.True(alert.IsTriggered(new SignalData { bbee = new[] { 110.0 } }, log));
            Assert.False(alert.IsTriggered(new SignalData { bbee = new[] { 100.0 } }, log));
        }
        finally
        {
            tune.Close();
        }
    }

    [Fact]
    public void AnAlertOnAChannelTheLogLacksNeverTriggers()
    {
        var alert = new Alert { measurementName = "Boost", comparisonOperator = Alert.ComparisonOperator.GreaterOrEqual, comparisonOperand = 0 };
        var log = new ChartData();
        log.ChannelIndex["Rpm"] = 0;
        Assert.False(alert.IsTriggered(new SignalData { bbee = new[] { 1.0 } }, log));
        Assert.False(alert.aiwl());
    }

    [Fact]
    public void ExportWritesTheGivenAlertsToTheGivenFileAndLeavesTheServiceFile()
    {
        string folder = TempFolder();
        var service = new CalibrationService(Path.Combine(folder, "alerts.json"));
        string export = Path.Combine(folder, "export.json");
        service.SaveAlerts(export, new List<Alert> { new Alert { alertName = "A" } });
        Assert.Single(new CalibrationService(export).GetAlerts());
        Assert.False(File.Exists(Path.Combine(folder, "alerts.json")));
    }
}
