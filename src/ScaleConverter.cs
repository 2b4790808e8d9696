/// <summary>
/// Converts a string of one or two non-negative integers, optionally led by %, into a fixed prefix
/// plus the text without the %.
/// </summary>
internal sealed class ScaleConverter : System.ComponentModel.TypeConverter {
    public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context) {
        return true;
    }
    public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Type sourceType) {
        if (sourceType == typeof(string)) {
            return true;
        }
        return base.CanConvertFrom(context, sourceType);
    }
    public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
        string text = value as string;
        // Null, empty or non-string input gives null.
        if (string.IsNullOrEmpty(text)) {
            return null;
        }
        if (text[0] == '%') {
            text = text.Substring(1);
        }
        // Lower-casing applies only to the split, and the returned text keeps its original case.
        string[] parts = text.ToLower().Split(ParameterRecord.Separators);
        if (parts.Length < 1 || parts.Length > 2) {
            throw new System.FormatException(Resources3.InvalidFormatMessage());
        }
        int number;
        if (!int.TryParse(parts[0], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out number) || number < 0) {
            throw new System.FormatException(Resources3.InvalidFormatMessage());
        }
        // A second part, if present, must also be a non-negative integer. With only one part,
        // number still holds the first value, which has already been checked.
        if (parts.Length > 1 && !int.TryParse(parts[1], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out number) || number < 0) {
            throw new System.FormatException(Resources3.InvalidFormatMessage());
        }
        // For example, "%12" returns the prefix followed by "12".
        return StringTable.Get(2070990994) + text;
    }
}
