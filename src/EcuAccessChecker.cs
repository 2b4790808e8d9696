/// <summary>
/// The capability and version gates of the control unit's features. Each gate is closed unless
/// its condition is met: a missing or unreadable version or capability never passes.
/// </summary>
public static partial class EcuAccessChecker
{
    /// <summary>
    /// Whether the capabilities hold capability.
    /// </summary>
    public static bool HasCapability(string[] capabilities, string capability)
    {
        return capabilities != null && !string.IsNullOrEmpty(capability) && System.Array.IndexOf(capabilities, capability) >= 0;
    }

    /// <summary>
    /// Whether version is older than reference (both dotted version numbers, such as 1.4.2).
    /// </summary>
    public static bool bbeu(string version, string reference)
    {
        System.Version first;
        System.Version second;
        return TryParse(version, out first) && TryParse(reference, out second) && first < second;
    }

    /// <summary>
    /// Whether version is the same as reference (both dotted version numbers).
    /// </summary>
    public static bool bbew(string version, string reference)
    {
        System.Version first;
        System.Version second;
        return TryParse(version, out first) && TryParse(reference, out second) && first == second;
    }

    private static bool TryParse(string text, out System.Version version)
    {
        version = null;
        if (string.IsNullOrWhiteSpace(text))
        {
            return false;
        }
        text = text.Trim();
        if (text.StartsWith("v", System.StringComparison.OrdinalIgnoreCase))
        {
            text = text.Substring(1);
        }
        if (text.IndexOf('.') < 0)
        {
            text += ".0";
        }
        return System.Version.TryParse(text, out version);
    }
}
