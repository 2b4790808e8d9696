/// <summary>
/// Reports that the type supports standard values and that only those values are valid.
/// </summary>
internal sealed class NoStandardValuesConverter : System.ComponentModel.TypeConverter {
    public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context) {
        return true;
    }
    public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context) {
        return true;
    }
}
