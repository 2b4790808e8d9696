public sealed partial class SettingsAttribute : System.Attribute
{
    private enmETransferType _value;
    
    /// <summary>
    /// The value is stored through SetValue, not assigned here.
    /// </summary>
    public SettingsAttribute(enmETransferType value)
    {
        this.SetValue(value);
    }

    private void SetValue(enmETransferType value)
    {
        _value = value;
    }

    /// <summary>
    /// The transfer direction the marked setting belongs to.
    /// </summary>
    public enmETransferType GetTransferType()
    {
        return _value;
    }
}
