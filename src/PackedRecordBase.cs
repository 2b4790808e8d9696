using System;
using System.Runtime.InteropServices;

/// <summary>
/// A packet that the control unit sends: the packet identifier (positive response, error, event,
/// service request) followed by the fields of the derived class, byte for byte (Pack = 1).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public abstract class PackedRecordBase
{
    public CommandCode2 Code;

    protected PackedRecordBase()
    {
    }

    protected PackedRecordBase(CommandCode2 code)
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
        return Encode(this, swap);
    }

    /// <summary>
    /// Reads a packet of type T from data. With swap set the multi-byte fields are turned from the
    /// control unit's order (MSB first) into the host's.
    /// </summary>
    public static T FromBytes<T>(byte[] data, int offset, bool swap) where T : PackedRecordBase
    {
        return (T)Decode(typeof(T), data, offset, swap);
    }

    internal static int SizeOf(Type type)
    {
        return Marshal.SizeOf(type);
    }

    internal static byte[] Encode(object packet, bool swap)
    {
        if (swap)
        {
            SwapAll(packet);
        }
        try
        {
            byte[] data = new byte[Marshal.SizeOf(packet.GetType())];
            GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
            try
            {
                Marshal.StructureToPtr(packet, handle.AddrOfPinnedObject(), false);
            }
            finally
            {
                handle.Free();
            }
            return data;
        }
        finally
        {
            // The packet keeps its host order after encoding.
            if (swap)
            {
                SwapAll(packet);
            }
        }
    }

    internal static object Decode(Type type, byte[] data, int offset, bool swap)
    {
        int size = Marshal.SizeOf(type);
        if (data == null || offset < 0 || data.Length - offset < size)
        {
            throw new ArgumentException(type.Name);
        }
        object packet = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
        GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
        try
        {
            Marshal.PtrToStructure(handle.AddrOfPinnedObject() + offset, packet);
        }
        finally
        {
            handle.Free();
        }
        if (swap)
        {
            SwapAll(packet);
        }
        return packet;
    }

    private static void SwapAll(object packet)
    {
        switch (packet)
        {
            case PackedRecordBase record:
                record.ConvertByteOrder();
                record.ReverseByteOrder();
                record.SwapByteOrder();
                record.SwapByteOrderAll();
                break;
            case CodePacketBase command:
                command.ConvertByteOrder();
                command.ReverseByteOrder();
                command.SwapByteOrder();
                command.SwapByteOrderAll();
                break;
            case CommandBase ccpCommand:
                ccpCommand.ConvertByteOrder();
                ccpCommand.ReverseByteOrder();
                ccpCommand.SwapByteOrder();
                ccpCommand.SwapByteOrderAll();
                break;
            case ExtendedHeader header:
                header.ConvertByteOrder();
                header.ReverseByteOrder();
                header.SwapByteOrder();
                header.SwapByteOrderAll();
                break;
        }
    }
}
