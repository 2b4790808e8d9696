/// <summary>
/// Names the classifier (hash) byte of a <see cref="StatusCode2"/>.
/// </summary>
internal static class ClassFormatter
{
    private static readonly string[] Names = { "none", "md5", "sha1", "sha224", "sha256", "sha384", "sha512", "", "Intrinsic" };

    internal static string Format(short classifier)
    {
        string name = classifier >= 0 && classifier < Names.Length ? Names[classifier] : "";
        return name.Length > 0 ? name + "(" + classifier + ")" : "UNKNOWN(" + classifier + ")";
    }
}
