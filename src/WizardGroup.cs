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
