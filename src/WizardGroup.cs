using System.ComponentModel;

public sealed partial class WizardGroup
{
    private void OnPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// The group's name, under which its choice is saved and matched.
    /// </summary>
    public string Title => GroupName;

    public string Group => GroupName;

    /// <summary>
    /// The chosen parameter of a selected group; null when the group is not selected or has no
    /// choice.
    /// </summary>
    public WizardParameter GetSelection()
    {
        return IsSelected && IsParameterSelected ? SelectedParameter : null;
    }
}

public sealed partial class WizardGroup : System.ComponentModel.INotifyPropertyChanged {
    private string groupName;
    private System.Collections.ObjectModel.ObservableCollection<WizardParameter> wizardParameters;
    private bool isSelected;
    private WizardParameter selectedParameter;
    private System.Collections.ObjectModel.ObservableCollection<string> wizardDescriptions;
    public WizardGroup(string groupName) {
        GroupName = groupName;
        WizardParameters = new System.Collections.ObjectModel.ObservableCollection<WizardParameter>();
        SelectedParameter = null;
    }
    public string GroupName {
        get => groupName;
        set {
            groupName = value;
            OnPropertyChanged(StringTable.GetStringResource(2070960493));
        }
    }
    public System.Collections.ObjectModel.ObservableCollection<WizardParameter> WizardParameters {
        get => wizardParameters;
        set {
            wizardParameters = value;
            OnPropertyChanged(StringTable.GetStringResource(2070960413));
        }
    }
    public System.Collections.ObjectModel.ObservableCollection<string> WizardDescriptions {
        get => wizardDescriptions;
        set {
            wizardDescriptions = value;
            OnPropertyChanged(StringTable.GetStringResource(2070960388));
        }
    }
    public bool IsSelected {
        get => isSelected;
        set {
            isSelected = value;
            OnPropertyChanged(StringTable.GetStringResource(2070992356));
        }
    }
    public WizardParameter SelectedParameter {
        get => selectedParameter;
        // Raises two notifications because IsParameterSelected is computed from this property and
        // has no setter to raise its own.
        set {
            selectedParameter = value;
            OnPropertyChanged(StringTable.GetStringResource(2070960429));
            OnPropertyChanged(StringTable.GetStringResource(2071439061));
        }
    }
    /// <summary>
    /// False both when nothing is selected and when the selected parameter's name is null, empty or
    /// whitespace.
    /// </summary>
    public bool IsParameterSelected {
        get {
            if (SelectedParameter != null) {
                return !string.IsNullOrWhiteSpace(SelectedParameter.Name);
            }
            return false;
        }
    }
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
}
