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

    /// <summary>
    /// Status types 1 (ocsp) and 2 (ocsp_multi) both take an OCSP status request (ItemBinding:
    /// responder ids and request extensions); any other type is unsupported.
    /// </summary>
    private static bool IsValid(short tag, object value) {
        switch (tag) {
            case 1:
            case 2:
                return value is ItemBinding;
            default:
                throw new ArgumentException("unsupported CertificateStatusType", nameof(tag));
        }
    }
}
