using System.Collections.Generic;
using System.ComponentModel;

public sealed partial class VirtualMeasurement : INotifyPropertyChanged
{
    private ExpressionParser2 parser;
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
}
