/// <summary>
/// The A2L protocol layer of the XCP interface. The ASAP2 area holds the full class; the master
/// needs only the type.
/// </summary>
public sealed class XcpSettings2
{
    internal XcpSettings2()
    {
    }
}
