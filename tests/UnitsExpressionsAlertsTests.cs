using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Program.Tests;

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
