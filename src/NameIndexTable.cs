using System.Collections.Generic;

internal sealed partial class NameIndexTable
{
    /// <summary>
    /// Built once, when the type is first used.
    /// </summary>
    private static readonly IDictionary<string, int> indices = bafo();
}
