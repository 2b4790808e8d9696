/// <summary>
/// Holds either a protocol context or an indirect value, since each constructor sets only one of
/// them. Value returns the indirect value when it is present and otherwise the protocol context,
/// which is null if a null indirect value was given.
/// </summary>
internal sealed class ValueHolder4 : AdapterBase, ICertificateStore
{
    private readonly ProtocolContext _protocolContext;
    private readonly IndirectValue _indirectValue;

    public ValueHolder4(ProtocolContext protocolContext)
    {
        _protocolContext = protocolContext;
    }

    public ValueHolder4(IndirectValue indirectValue)
    {
        _indirectValue = indirectValue;
    }

    public AdapterBase Value
    {
        get
        {
            if (_indirectValue != null)
            {
                return _indirectValue;
            }
            return _protocolContext;
        }
    }
}
