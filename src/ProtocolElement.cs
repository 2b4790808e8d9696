/// <summary>
/// Base of the A2L interface-data elements. The ASAP2 area owns it; this holds only what
/// XcpSettings2 needs: its two constructors.
/// </summary>
public abstract class ProtocolElement
{
    protected ProtocolElement()
    {
    }

    protected ProtocolElement(int id)
    {
        Id = id;
    }

    public int Id;
}
