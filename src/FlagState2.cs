/// <summary>
/// Three private flags and a static Identifier string loaded from StringTable.
/// </summary>
internal sealed class FlagState2 : DataBlock
{
    private bool firstFlag;
    private bool secondFlag;
    private bool thirdFlag;

    internal static readonly string Identifier = StringTable.Get(2071052537);
}
