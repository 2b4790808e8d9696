using System.Collections.Generic;

internal sealed class FixedValuesConverter : System.ComponentModel.EnumConverter
{
    public FixedValuesConverter(System.Type type) : base(type)
    {
    }
    public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
    {
        // Always offers 0, 1 and 2 as the standard values, whatever enum type was given.
        return new System.ComponentModel.TypeConverter.StandardValuesCollection((System.Collections.ICollection)new System.Collections.Generic.List<int>() { 0, 1, 2 });
    }
}
