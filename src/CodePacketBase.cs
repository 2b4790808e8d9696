using System.Runtime.InteropServices;

/// <summary>
/// A command that the master sends to the control unit over XCP: the command code followed by the fields of the derived class, byte for byte (Pack = 1).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public abstract class CodePacketBase
{
    public CommandCode Code;

    protected CodePacketBase(CommandCode code)
    {
        Code = code;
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
