/// <summary>
/// The display names of the chain positions (<see cref="Identifier.ToString"/>).
/// </summary>
internal static class ChainPositionNames
{
    public static string GetName(ChainPosition position)
    {
        return position.ToString();
    }
}
