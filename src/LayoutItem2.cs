/*
 * Describes one layout entry for binding and JSON. Name, characteristic, target unit and decimals
 * are serialised, while selection and the possible-units list carry JsonIgnore. Every setter
 * raises PropertyChanged through __n3bf9add5824a31baaded13bd, even when the value has not changed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json.Serialization;

public sealed partial class LayoutItem2 : INotifyPropertyChanged
{
    private string itemNameValue;
    private bool isSelectedValue;
    private string characteristicNameValue;
    private string targetUnitValue;
    private int decimalsValue;
    private List<string> possibleUnitsValue;

    public LayoutItem2()
    {
    }

    public LayoutItem2(string name)
    {
        // Assigns through the property so the change event runs, though no handler can be attached
        // yet.
        itemName = name;
    }

    /// <summary>
    /// Copies through the setters. possibleUnits ends up as the same list object, so edits to that
    /// list show in both items. isSelected is not copied and starts false. A null other throws
    /// NullReferenceException.
    /// </summary>
    public LayoutItem2(LayoutItem2 other)
    {
        itemName = other.itemName;
        characteristicName = other.characteristicName;
        targetUnitStr = other.targetUnitStr;
        decimals = other.decimals;
        possibleUnits = other.possibleUnits;
    }

    public string itemName
    {
        get { return itemNameValue; }
        set
        {
            itemNameValue = value;
            __n3bf9add5824a31baaded13bd(StringTable.vqk(2070991957));
        }
    }

    /// <summary>
    /// Selection is left out of JSON, so every item that is read back starts unselected.
    /// </summary>
    [JsonIgnore]
    public bool isSelected
    {
        get { return isSelectedValue; }
        set
        {
            isSelectedValue = value;
            __n3bf9add5824a31baaded13bd(StringTable.vqk(2070991436));
        }
    }

    public string characteristicName
    {
        get { return characteristicNameValue; }
        set
        {
            characteristicNameValue = value;
            __n3bf9add5824a31baaded13bd(StringTable.vqk(2070992308));
        }
    }

    public string targetUnitStr
    {
        get { return targetUnitValue; }
        set
        {
            targetUnitValue = value;
            __n3bf9add5824a31baaded13bd(StringTable.vqk(2070992221));
        }
    }

    public int decimals
    {
        get { return decimalsValue; }
        set
        {
            decimalsValue = value;
            __n3bf9add5824a31baaded13bd(StringTable.vqk(2070992193));
        }
    }

    /// <summary>
    /// Left out of JSON, so a deserialised item has a null list until something assigns one.
    /// </summary>
    [JsonIgnore]
    public List<string> possibleUnits
    {
        get { return possibleUnitsValue; }
        set
        {
            possibleUnitsValue = value;
            __n3bf9add5824a31baaded13bd(StringTable.vqk(2070992240));
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private void __n3bf9add5824a31baaded13bd(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
