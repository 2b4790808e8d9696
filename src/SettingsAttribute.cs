public sealed partial class SettingsAttribute : System.Attribute
{
    private bzm _value;
    
    /// <summary>
    /// The value is stored through SetValue, not assigned here.
    /// </summary>
    public SettingsAttribute(bzm value)
    {
        this.SetValue(value);
    }
}
