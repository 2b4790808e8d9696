/*
 * Holds a named item with its kind, a description and a string-keyed map of parameter data, and
 * raises PropertyChanged from every setter so that bound views refresh. Each setter raises the
 * event even when the new value equals the old one. The constructor also goes through the setters,
 * but no handler can be attached yet, so those calls do nothing.
 */
using System.Collections.Generic;
using System.ComponentModel;

public sealed partial class AlgorithmDescriptor : INotifyPropertyChanged
{
    private string itemName;

    private ParameterKind itemType;

    private string description;

    private Dictionary<string, UnitContainer> parameterData;

    public string ItemName
    {
        get
        {
            return itemName;
        }
        set
        {
            itemName = value;
            OnPropertyChanged(StringTable.Get(2070960479));
        }
    }

    public Dictionary<string, UnitContainer> ParameterData
    {
        get
        {
            return parameterData;
        }
        set
        {
            parameterData = value;
            // Only replacing the whole dictionary raises the event; adding to or removing from the
            // current one raises nothing.
            OnPropertyChanged(StringTable.Get(2070960462));
        }
    }

    public ParameterKind ItemType
    {
        get
        {
            return itemType;
        }
        set
        {
            itemType = value;
            OnPropertyChanged(StringTable.Get(2070960498));
        }
    }

    public string Description
    {
        get
        {
            return description;
        }
        set
        {
            description = value;
            OnPropertyChanged(StringTable.Get(2070961062));
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public AlgorithmDescriptor(string itemName, ParameterKind itemType, string description, Dictionary<string, UnitContainer> parameterData)
    {
        ItemName = itemName;
        ParameterData = parameterData;
        ItemType = itemType;
        Description = description;
    }

    private void OnPropertyChanged(string propertyName)
    {
        // The null-conditional call reads the handler once, so it skips the call when no one
        // listens and cannot hit null if a handler is removed between the check and the call.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
