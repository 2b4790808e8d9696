using System.Runtime.InteropServices;

/// <summary>
/// A CCP packet header: packet identifier, error code and command counter, followed by the fields
/// of the derived class, byte for byte (Pack = 1).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal abstract class ExtendedHeader
{
    public ResponseOrEvent Kind;
    public XcpErrorCode Error;
    public byte Counter;

    protected ExtendedHeader(ResponseOrEvent kind, XcpErrorCode error, byte counter)
    {
        Kind = kind;
        Error = error;
        Counter = counter;
    }

    /// <summary>
    /// The derived packets swap their multi-byte fields under one of these names.
    /// </summary>
    public virtual void ConvertByteOrder()
    {
    }

    public virtual void ReverseByteOrder()
    {
    }

    public virtual void SwapByteOrder()
    {
    }

    public virtual void SwapByteOrderAll()
    {
    }

    public byte[] ToBytes(bool swap)
    {
        return PackedRecordBase.Encode(this, swap);
    }
}
