public sealed partial class LabeledValue
{
    /// <summary>
    /// Null means no value is present.
    /// </summary>
    private System.Nullable<double> _value;
    
    private string _description;
    
    /// <summary>
    /// Neither argument is checked, so both a null value and a null description are stored as
    /// given.
    /// </summary>
    public LabeledValue(System.Nullable<double> value, string description)
    {
        this.SetValue(value);
        this.Description = description;
    }
    
    public string Description {
        get {
            return this._description;
        }
        set {
            this._description = value;
        }
    }

    private void SetValue(System.Nullable<double> value) {
        this._value = value;
    }
}
