using System.Collections.Generic;
using System.Text.Json.Serialization;
using App.Charting;

/// <summary>
/// A user alert: it triggers while the named measurement compares true against the operand.
/// Alerts are kept and saved by <see cref="CalibrationService"/>.
/// </summary>
public sealed class Alert
{
    public enum ComparisonOperator
    {
        GreaterThan,
        GreaterOrEqual,
        LessThan,
        LessOrEqual,
        Equal,
        NotEqual
    }

    public static readonly Dictionary<ComparisonOperator, string> OperatorNames = new Dictionary<ComparisonOperator, string>
    {
        { ComparisonOperator.GreaterThan, ">" },
        { ComparisonOperator.GreaterOrEqual, ">=" },
        { ComparisonOperator.LessThan, "<" },
        { ComparisonOperator.LessOrEqual, "<=" },
        { ComparisonOperator.Equal, "=" },
        { ComparisonOperator.NotEqual, "!=" }
    };

    public string alertName { get; set; } = string.Empty;

    public string measurementName { get; set; } = string.Empty;

    public string measurementUnit { get; set; } = string.Empty;

    public ComparisonOperator comparisonOperator { get; set; }

    public double comparisonOperand { get; set; }

    public bool IsEnabled { get; set; } = true;

    private bool triggered;

    public Alert Clone()
    {
        return (Alert)MemberwiseClone();
    }

    /// <summary>
    /// Compares the measurement's value in the sample (in the tune's unit) with the operand,
    /// converted from the alert's unit into the tune's when it names one that converts. A
    /// measurement that the log does not hold never triggers.
    /// </summary>
    public bool IsTriggered(SignalData samples, ChartData intervals)
    {
        triggered = false;
        if (samples?.bbee != null && intervals?.ChannelIndex != null && measurementName != null
            && intervals.ChannelIndex.TryGetValue(measurementName, out int index)
            && index >= 0 && index < samples.bbee.Length)
        {
            double value = samples.bbee[index];
            double comparisonOperand = this.comparisonOperand;
            string unit = MainWindow2.GetTune()?.FindMeasurement(measurementName)?.Unit;
            if (!string.IsNullOrEmpty(measurementUnit) && UnitConverter.GetCompatibleUnits(unit).Contains(measurementUnit))
            {
                comparisonOperand = UnitConverter.Convert(comparisonOperand, measurementUnit, unit);
            }
            switch (comparisonOperator)
            {
                case ComparisonOperator.GreaterThan: triggered = value > comparisonOperand; break;
                case ComparisonOperator.GreaterOrEqual: triggered = value >= comparisonOperand; break;
                case ComparisonOperator.LessThan: triggered = value < comparisonOperand; break;
                case ComparisonOperator.LessOrEqual: triggered = value <= comparisonOperand; break;
                case ComparisonOperator.Equal: triggered = value == comparisonOperand; break;
                case ComparisonOperator.NotEqual: triggered = value != comparisonOperand; break;
            }
        }
        return triggered;
    }

    /// <summary>
    /// Whether the banner lists this alert: it was triggered by the last sample checked.
    /// </summary>
    public bool aiwk() => triggered;

    /// <summary>
    /// Whether this alert rings the bell: an enabled alert that is triggered.
    /// </summary>
    public bool aiwl() => triggered && IsEnabled;
}
