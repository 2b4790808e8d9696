/// <summary>
/// The certificate status types: 1 (a single OCSP response) and 2 (a list of OCSP responses).
/// </summary>
internal static class Validator
{
    internal static bool blvy(short type)
    {
        return type == 1 || type == 2;
    }

    internal static string abjd(short type)
    {
        switch (type)
        {
            case 1:
                return "ocsp";
            case 2:
                return "ocsp_multi";
            default:
                return "UNKNOWN";
        }
    }
}
