/*
 * Bindable settings for one measured item. Each setter stores its value and then raises
 * PropertyChanged with a name from StringTable, so bound views refresh. IsSelected is left out of
 * JSON serialization. The copy constructor goes through the setters as well.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json.Serialization;

public sealed partial class MeasurementItem : INotifyPropertyChanged
{
    private string itemNameValue;
    private bool isSelected;
    private string parameterNameValue;
    private string targetUnitValue;
    private int decimalsValue;
    private List<RangeDefinition> rangeDefinitions;
    private List<string> units;

    public MeasurementItem()
    {
    }

    public MeasurementItem(string itemName)
    {
        this.itemName = itemName;
    }

    /// <summary>
    /// Range definitions are rebuilt as new RangeDefinition objects in a new list, so editing the
    /// copy's ranges leaves the source alone. The possibleUnits list reference is shared by both
    /// objects.
    /// </summary>
    public MeasurementItem(MeasurementItem other)
    {
        itemName = other.itemName;
        parameterName = other.parameterName;
        targetUnitStr = other.targetUnitStr;
        decimals = other.decimals;
        possibleUnits = other.possibleUnits;
        if (other.measurementRangeDefinitions != null)
        {
            measurementRangeDefinitions = new List<RangeDefinition>();
            foreach (RangeDefinition definition in other.measurementRangeDefinitions)
            {
                measurementRangeDefinitions.Add(new RangeDefinition(definition.startValue, definition.color));
            }
        }
    }

    public string itemName
    {
        get { return itemNameValue; }
        set
        {
            itemNameValue = value;
            OnPropertyChanged(StringTable.Get(2070991957));
        }
    }

    [JsonIgnore]
    public bool IsSelected
    {
        get { return isSelected; }
        set
        {
            isSelected = value;
            OnPropertyChanged(StringTable.Get(2070992356));
        }
    }

    public string parameterName
    {
        get { return parameterNameValue; }
        set
        {
            parameterNameValue = value;
            OnPropertyChanged(StringTable.Get(2070991836));
        }
    }

    public string targetUnitStr
    {
        get { return targetUnitValue; }
        set
        {
            targetUnitValue = value;
            OnPropertyChanged(StringTable.Get(2070992221));
        }
    }

    public int decimals
    {
        get { return decimalsValue; }
        set
        {
            decimalsValue = value;
            OnPropertyChanged(StringTable.Get(2070992193));
        }
    }

    public List<RangeDefinition> measurementRangeDefinitions
    {
        get { return rangeDefinitions; }
        set
        {
            rangeDefinitions = value;
            // A second notification follows, using the same name string as the itemName setter.
            OnPropertyChanged(StringTable.Get(2070991808));
            OnPropertyChanged(StringTable.Get(2070991957));
        }
    }

    public List<string> possibleUnits
    {
        get { return units; }
        set
        {
            units = value;
            OnPropertyChanged(StringTable.Get(2070992240));
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private void OnPropertyChanged(string propertyName)
    {
        // With no subscribers the event is null and nothing is raised.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
