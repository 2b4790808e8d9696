/// <summary>
/// Names of the <see cref="Severity"/> values, as a described code's text shows them.
/// </summary>
internal static class KindNames
{
    public static string GetName(Severity kind)
    {
        return kind.ToString();
    }
}
