/*
 * Maps nodes to provider holders, either copied from a dictionary or built by creating a holder
 * for each name or key and keying it by its attribute type.
 */
using System.Collections.Generic;

internal sealed class ResultLookup
{
    private readonly Dictionary<DataNode, ProviderHolder2> entries;

    public ResultLookup(IDictionary<DataNode, ProviderHolder2> source)
    {
        entries = new Dictionary<DataNode, ProviderHolder2>(source);
    }

    public ResultLookup(NameCollection names)
    {
        entries = new Dictionary<DataNode, ProviderHolder2>(names.Count);
        for (int index = 0; index != names.Count; index++)
        {
            ProviderHolder2 holder = ProviderHolder2.GetInstance(names[index]);
            // Two holders with the same attribute type make Dictionary.Add throw
            // ArgumentException, so the inputs must not repeat a type.
            entries.Add(holder.GetAttributeType(), holder);
        }
    }

    public ResultLookup(KeyParser keys)
    {
        entries = new Dictionary<DataNode, ProviderHolder2>(keys.Count);
        for (int index = 0; index != keys.Count; index++)
        {
            ProviderHolder2 holder = ProviderHolder2.GetInstance(keys[index]);
            entries.Add(holder.GetAttributeType(), holder);
        }
    }
}
