using System;

internal sealed partial class TypedValue {
    private readonly short tag;
    private readonly object value;
    public TypedValue(short tag, object value) {
        // The tag and value must agree, as judged by IsValid, or construction fails.
        if (!IsValid(tag, value))
            throw new ArgumentException(StringTable.GetString(2070986201), StringTable.GetString(2070985435));

        this.tag = tag;
        this.value = value;
    }
}
