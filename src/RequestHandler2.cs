using System.Collections.Generic;

internal sealed partial class RequestHandler2
{
    private readonly short code;
    private readonly object value;
    public RequestHandler2(short code, object value)
    {
        // The pair is validated before either field is set, so an instance never holds an invalid
        // code/value pair.
        if (!IsValid(code, value))
        {
            throw new System.ArgumentException(StringTable.Get(2070986201), StringTable.Get(2070986231));
        }
        this.code = code;
        this.value = value;
    }

    /// <summary>
    /// Status type 1 (ocsp) takes an OCSP response; 2 (ocsp_multi) a non-empty list of OCSP
    /// responses; any other type is unsupported.
    /// </summary>
    private static bool IsValid(short code, object value)
    {
        switch (code)
        {
            case 1:
                return value is Org.BouncyCastle.Asn1.Ocsp.OcspResponse;
            case 2:
                return value is IList<Org.BouncyCastle.Asn1.Ocsp.OcspResponse> list && list.Count > 0;
            default:
                throw new System.ArgumentException("unsupported CertificateStatusType", nameof(code));
        }
    }
}
