/// <summary>The wizard window's reading of a group: its title and the parameter chosen for it.</summary>
public sealed partial class WizardGroup
{
    public string Title => GroupName;

    /// <summary>The chosen parameter when the group is ticked and has one, else null.</summary>
    public WizardParameter GetSelection() => IsSelected && IsParameterSelected ? SelectedParameter : null;
}
