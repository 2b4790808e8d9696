internal sealed partial class DefaultHolder : ValueHolderBase
{
    private System.Enum value;

    private DefaultHolder()
    {
    }
    public DefaultHolder(System.Enum value) : this()
    {
        // A null enum falls back to the private default value, so the stored value is never null.
        this.value = value ?? (System.Enum)EnumDefault.Value;
    }
    private enum EnumDefault
    {
        Value,
    }
}
