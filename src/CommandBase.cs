using System.Runtime.InteropServices;

/// <summary>
/// A CCP command: the command byte followed by the fields of the derived class, byte for byte (Pack = 1).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal abstract class CommandBase
{
    public XcpCommand Command;

    protected CommandBase(XcpCommand command)
    {
        Command = command;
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
