using System.Collections.Generic;
using App.Charting;

/// <summary>
/// Measurement and unit metadata for the views (MainWindow2.GetWorkspace()): the names, units and
/// descriptions of the loaded tune's measurements and of the catalog's virtual measurements, and a
/// measurement's value in a logged sample. A sample holds the logged channels in bbee, indexed by
/// the log's ChannelIndex, and the virtual measurements in bbeg, indexed by its VirtualIndex.
/// </summary>
public sealed class ThemeService
{
    public ThemeService()
    {
    }

    private static MeasurementInfo FindMeasurement(string name)
    {
        return name == null ? null : MainWindow2.GetTune()?.FindMeasurement(name);
    }

    private static VirtualMeasurement FindVirtualMeasurement(string name)
    {
        Dictionary<string, VirtualMeasurement> measurements = MainWindow2.GetCatalog()?.GetVirtualMeasurements();
        if (name == null || measurements == null || !measurements.TryGetValue(name, out VirtualMeasurement measurement))
        {
            return null;
        }
        return measurement;
    }

    /// <summary>
    /// Whether the name is a virtual measurement of the catalog, whose values a sample holds in
    /// bbeg.
    /// </summary>
    public bool bmmh(string name) => FindVirtualMeasurement(name) != null;

    public bool IsVirtualMeasurement(string name) => bmmh(name);

    public bool ContainsChannel(string name) => bmmh(name);

    public bool IsRawValueVariable(string name) => bmmh(name);

    public bool IsEngineParameter(string name) => bmmh(name);

    /// <summary>
    /// The opposite: the measurement's values are in bbee.
    /// </summary>
    public bool IsMainUnit(string name) => !bmmh(name);

    /// <summary>
    /// The unit the measurement's values come in: the tune's unit for a measurement of the tune,
    /// no unit for a virtual measurement, null for a name neither knows.
    /// </summary>
    public UnitDefinition bmmi(string name)
    {
        MeasurementInfo measurement = FindMeasurement(name);
        if (measurement != null)
        {
            return UnitConverter.Parse(measurement.Unit, false);
        }
        return bmmh(name) ? UnitConverter.NoUnit : null;
    }

    public UnitDefinition GetSourceUnit(string name) => bmmi(name);

    public UnitDefinition GetInternalParameterUnit(string name) => bmmi(name);

    public UnitDefinition GetNativeUnit(string name) => bmmi(name);

    public string GetChannelUnit(string name) => bmmi(name)?.bmng ?? string.Empty;

    /// <summary>
    /// The name shown for the measurement; empty for a name neither the tune nor the catalog knows.
    /// </summary>
    public string aizb(string name)
    {
        MeasurementInfo measurement = FindMeasurement(name);
        if (measurement != null)
        {
            return measurement.DisplayName;
        }
        return FindVirtualMeasurement(name)?.virtualMeasurementDisplayName ?? string.Empty;
    }

    public string GetDisplayName(string name) => aizb(name);

    public string GetChannelDisplayName(string name) => aizb(name);

    public string GetMeasurementLabel(string name) => aizb(name);

    /// <summary>
    /// The measurement's description (a virtual measurement's notes), shown as a tooltip.
    /// </summary>
    public string aizc(string name)
    {
        MeasurementInfo measurement = FindMeasurement(name);
        if (measurement != null)
        {
            return measurement.Description;
        }
        return FindVirtualMeasurement(name)?.virtualMeasurementNotes ?? string.Empty;
    }

    public string GetDescription(string name) => aizc(name);

    public string GetParameterDescription(string name) => aizc(name);

    /// <summary>
    /// The measurement's position in a sample of the current log: in bbeg for a virtual
    /// measurement, else in bbee; null when the log lacks it.
    /// </summary>
    public int? aizb(string name, bool isVirtual)
    {
        ChartData log = MainWindow2.GetDataLogger()?.GetDataStore();
        Dictionary<string, int> index = log == null ? null : isVirtual ? log.VirtualIndex : log.ChannelIndex;
        if (name == null || index == null || !index.TryGetValue(name, out int position))
        {
            return null;
        }
        return position;
    }

    /// <summary>
    /// The measurement's value in the sample's values (bbeg of a virtual measurement, else bbee),
    /// converted from the source unit into the target unit; null when the sample lacks it.
    /// </summary>
    public double? ConvertValue(string name, double[] values, bool isVirtual, UnitDefinition sourceUnit, UnitDefinition targetUnit)
    {
        int? position = aizb(name, isVirtual);
        if (values == null || position == null || position.Value >= values.Length)
        {
            return null;
        }
        return UnitConverter.Convert(values[position.Value], sourceUnit, targetUnit);
    }

    /// <summary>
    /// As <see cref="ConvertValue"/>, with the flag the other way round: set for a measurement
    /// whose values are in bbee.
    /// </summary>
    public double? GetVariableMainData(string name, double[] values, bool isMainUnit, UnitDefinition sourceUnit, UnitDefinition targetUnit)
    {
        return ConvertValue(name, values, !isMainUnit, sourceUnit, targetUnit);
    }

    /// <summary>
    /// The converted value as text in the given format, without a unit; empty when the sample
    /// lacks it. The third argument is set for a virtual measurement (values from bbeg), as its
    /// callers pass it.
    /// </summary>
    public string aizb(string name, double[] values, bool returnUnitSymbol, UnitDefinition sourceUnit, UnitDefinition targetUnit, string format)
    {
        double? value = ConvertValue(name, values, returnUnitSymbol, sourceUnit, targetUnit);
        if (value == null)
        {
            return string.Empty;
        }
        return string.IsNullOrEmpty(format) ? value.Value.ToString() : value.Value.ToString(format);
    }

    public string FormatValue(string name, double[] values, bool isVirtual, UnitDefinition sourceUnit, UnitDefinition targetUnit, string format)
    {
        return aizb(name, values, isVirtual, sourceUnit, targetUnit, format);
    }
}
