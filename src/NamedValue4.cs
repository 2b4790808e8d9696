using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

/// <summary>
/// An attribute: its type identifier and its values. Renamed from NamedValue, which names the
/// unrelated name/value pair in NamedValue.cs.
/// </summary>
internal sealed class NamedValue4 : AdapterBase
{
    private readonly DataNode name;
    private readonly BaseWrapper2 value;

    public NamedValue4(DataNode node, BaseWrapper2 wrapper)
    {
        name = node ?? throw new ArgumentNullException(StringTable.Decode(2071188210));
        value = wrapper;
    }
}
