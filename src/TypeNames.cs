/// <summary>
/// Short text naming an element in error messages.
/// </summary>
internal static class TypeNames
{
    /// <summary>
    /// A tagged element as [class number]: the tag class bits (0x80 context-specific) and the tag
    /// number.
    /// </summary>
    internal static string Describe(CertificateReader reader)
    {
        return "[" + reader.TagClass + " " + reader.TagNo + "]";
    }
}
