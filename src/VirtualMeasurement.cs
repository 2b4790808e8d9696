using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json.Serialization;

public sealed partial class VirtualMeasurement : INotifyPropertyChanged
{
    private ExpressionParser parser;
    private string originalExpression;
    private string parsedExpression;
    private string measurementName;
    private string measurementDisplayName;
    private string measurementNotes;
    /// <summary>
    /// Static, so every instance shares this one cache. It is a plain Dictionary, so concurrent
    /// writers need outside locking.
    /// </summary>
    private static Dictionary<string, PropertyCacheEntry> propertyCache = new Dictionary<string, PropertyCacheEntry>();

    public sealed class PropertyCacheEntry
    {
        private string key;
        private string label;
        private string description;
        private IDisplayable primary;
        private IDisplayable secondary;
    }

    public string originalExpressionString
    {
        get { return originalExpression; }
        set
        {
            // Each setter stores the value and then raises the change notification with its
            // property name, so bound views refresh. The notification fires even when the value is
            // unchanged.
            originalExpression = value;
            __n491cd91d35a17f3a3325ec66(StringTable.vqk(2070990863));
        }
    }

    public string parsedExpressionString {
        get { return parsedExpression; }
        set
        {
            parsedExpression = value;
            __n491cd91d35a17f3a3325ec66(StringTable.vqk(2070990894));
        }
    }

    public string virtualMeasurementName {
        get { return measurementName; }
        set
        {
            measurementName = value;
            __n491cd91d35a17f3a3325ec66(StringTable.vqk(2070991307));
        }
    }

    public string virtualMeasurementDisplayName {
        get { return measurementDisplayName; }
        set
        {
            measurementDisplayName = value;
            __n491cd91d35a17f3a3325ec66(StringTable.vqk(2070991348));
        }
    }

    public string virtualMeasurementNotes {
        get { return measurementNotes; }
        set
        {
            measurementNotes = value;
            __n491cd91d35a17f3a3325ec66(StringTable.vqk(2070991240));
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private void __n491cd91d35a17f3a3325ec66(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// The name is blank: the measurement can't be stored under it.
    /// </summary>
    [JsonIgnore]
    public bool IsActual => string.IsNullOrWhiteSpace(measurementName);

    /// <summary>
    /// Named, and its expression as it stands parses (also one set since the last parse, as a new
    /// entry's in the editor): it computes values from the logged channels.
    /// </summary>
    [JsonIgnore]
    public bool IsReactive => !IsActual && Parses(originalExpression);

    private static bool Parses(string expression)
    {
        try
        {
            new ExpressionParser(expression ?? string.Empty);
            return true;
        }
        catch (System.Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Sets the four fields and parses the expression; false when the expression is malformed or
    /// the name blank.
    /// </summary>
    public bool anez(string expression, string name, string displayName, string notes)
    {
        originalExpressionString = expression;
        virtualMeasurementName = name;
        virtualMeasurementDisplayName = displayName;
        virtualMeasurementNotes = notes;
        try
        {
            parser = new ExpressionParser(expression ?? string.Empty);
            parsedExpressionString = expression;
        }
        catch (System.Exception)
        {
            parser = null;
            parsedExpressionString = string.Empty;
        }
        return IsReactive;
    }

    /// <summary>
    /// A copy to edit, parsed anew.
    /// </summary>
    public VirtualMeasurement bmwd()
    {
        VirtualMeasurement copy = new VirtualMeasurement();
        copy.anez(originalExpression, measurementName, measurementDisplayName, measurementNotes);
        return copy;
    }

    /// <summary>
    /// The value over the given channel values (by name); NaN when the expression didn't parse.
    /// </summary>
    public double Evaluate(IReadOnlyDictionary<string, double> inputs)
    {
        if (parser == null)
        {
            return double.NaN;
        }
        lock (ExpressionParser.Variables)
        {
            foreach (KeyValuePair<string, double> input in inputs)
            {
                ExpressionParser.Variables[input.Key.ToLowerInvariant()] = input.Value;
            }
            return parser.Value;
        }
    }
}
