using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

internal sealed class NamedValue : AdapterBase
{
    private readonly DataNode name;
    private readonly BaseWrapper2 value;

    public NamedValue(DataNode node, BaseWrapper2 wrapper)
    {
        name = node ?? throw new ArgumentNullException(StringTable.Decode(2071188210));
        value = wrapper;
    }
}
