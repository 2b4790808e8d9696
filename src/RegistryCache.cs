using System.Collections.Generic;

internal sealed class RegistryCache
{
    private System.Collections.Generic.Dictionary<ParameterSet5, SessionEntry> entries;
    private object syncRoot = new object();
    public RegistryCache()
    {
    }
}
