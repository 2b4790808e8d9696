using System;
using System.Buffers.Binary;
using System.Collections.Generic;

/// <summary>
/// Joins the tune to the control unit: owns the XCP master (DeviceConnection) and turns the
/// tune's physical values into control unit memory bytes and back, by each value's ASAP2 data
/// type, conversion and the control unit's byte order.
/// </summary>
public sealed class DataAdapter : IDisposable
{
    private readonly DeviceConnection connection;

    private readonly string address;

    private readonly int port;

    public DataAdapter(App.Charting.BusType busType, string address, int port, XcpSettings settings)
    {
        this.address = address;
        this.port = port;
        connection = new DeviceConnection(null, busType, address, port, new XcpSettings2(), settings, null);
    }

    public DeviceConnection Connection
    {
        get
        {
            return connection;
        }
    }

    public bool IsConnected
    {
        get
        {
            return connection.IsConnected;
        }
    }

    /// <summary>
    /// Where the control unit is reached, as host:port.
    /// </summary>
    public string GetAddress()
    {
        return address + ":" + port;
    }

    public EcuErrors.EcuError Execute(EcuRequest request, uint address = 0, byte[] data = null)
    {
        return connection.Execute(request, address, data);
    }

    /// <summary>
    /// Bytes of one value of an ASAP2 data type; 0 for a type that isn't known.
    /// </summary>
    public static int SizeOf(string dataType)
    {
        switch (dataType)
        {
            case "UBYTE":
            case "SBYTE":
                return 1;
            case "UWORD":
            case "SWORD":
                return 2;
            case "ULONG":
            case "SLONG":
            case "FLOAT32_IEEE":
                return 4;
            case "FLOAT64_IEEE":
                return 8;
        }
        return 0;
    }

    /// <summary>
    /// The memory image of physical values: raw = (value - offset) / factor, rounded for integer
    /// types and held to their range.
    /// </summary>
    public byte[] Encode(string dataType, double factor, double offset, double[] values)
    {
        int size = SizeOf(dataType);
        if (size == 0)
        {
            throw new ArgumentException(dataType, nameof(dataType));
        }
        bool msbFirst = connection.ByteOrder == App.Charting.ByteOrder2.MSB_FIRST;
        byte[] data = new byte[size * values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            double raw = (values[i] - offset) / (factor == 0.0 ? 1.0 : factor);
            Span<byte> slot = data.AsSpan(i * size, size);
            switch (dataType)
            {
                case "UBYTE":
                    slot[0] = (byte)Math.Clamp(Math.Round(raw), byte.MinValue, byte.MaxValue);
                    break;
                case "SBYTE":
                    slot[0] = (byte)(sbyte)Math.Clamp(Math.Round(raw), sbyte.MinValue, sbyte.MaxValue);
                    break;
                case "UWORD":
                    Write(slot, (ushort)Math.Clamp(Math.Round(raw), ushort.MinValue, ushort.MaxValue), msbFirst);
                    break;
                case "SWORD":
                    Write(slot, (ushort)(short)Math.Clamp(Math.Round(raw), short.MinValue, short.MaxValue), msbFirst);
                    break;
                case "ULONG":
                    Write(slot, (uint)Math.Clamp(Math.Round(raw), uint.MinValue, uint.MaxValue), msbFirst);
                    break;
                case "SLONG":
                    Write(slot, (uint)(int)Math.Clamp(Math.Round(raw), int.MinValue, int.MaxValue), msbFirst);
                    break;
                case "FLOAT32_IEEE":
                    Write(slot, BitConverter.SingleToUInt32Bits((float)raw), msbFirst);
                    break;
                case "FLOAT64_IEEE":
                    ulong bits = BitConverter.DoubleToUInt64Bits(raw);
                    if (msbFirst)
                    {
                        BinaryPrimitives.WriteUInt64BigEndian(slot, bits);
                    }
                    else
                    {
                        BinaryPrimitives.WriteUInt64LittleEndian(slot, bits);
                    }
                    break;
            }
        }
        return data;
    }

    /// <summary>
    /// The physical values of count values at address in the segments read from the control
    /// unit (ReadEcuSegments); null when no segment holds them.
    /// </summary>
    public double[] Decode(string dataType, double factor, double offset, uint address, int count)
    {
        int size = SizeOf(dataType);
        if (size == 0)
        {
            return null;
        }
        int length = size * count;
        foreach (KeyValuePair<uint, byte[]> segment in connection.Segments)
        {
            if (address < segment.Key || (long)address + length > (long)segment.Key + segment.Value.Length)
            {
                continue;
            }
            bool msbFirst = connection.ByteOrder == App.Charting.ByteOrder2.MSB_FIRST;
            double[] values = new double[count];
            for (int i = 0; i < count; i++)
            {
                ReadOnlySpan<byte> slot = segment.Value.AsSpan((int)(address - segment.Key) + i * size, size);
                values[i] = Raw(dataType, slot, msbFirst) * factor + offset;
            }
            return values;
        }
        return null;
    }

    /// <summary>
    /// The physical value of one value of that data type in the control unit's byte order.
    /// </summary>
    public double DecodeValue(string dataType, double factor, double offset, byte[] data)
    {
        return Raw(dataType, data, connection.ByteOrder == App.Charting.ByteOrder2.MSB_FIRST) * factor + offset;
    }

    private static double Raw(string dataType, ReadOnlySpan<byte> slot, bool msbFirst)
    {
        double raw = 0.0;
        switch (dataType)
        {
            case "UBYTE":
                raw = slot[0];
                break;
            case "SBYTE":
                raw = (sbyte)slot[0];
                break;
            case "UWORD":
                raw = (ushort)Read(slot, msbFirst);
                break;
            case "SWORD":
                raw = (short)(ushort)Read(slot, msbFirst);
                break;
            case "ULONG":
                raw = (uint)Read(slot, msbFirst);
                break;
            case "SLONG":
                raw = (int)(uint)Read(slot, msbFirst);
                break;
            case "FLOAT32_IEEE":
                raw = BitConverter.UInt32BitsToSingle((uint)Read(slot, msbFirst));
                break;
            case "FLOAT64_IEEE":
                raw = BitConverter.UInt64BitsToDouble(msbFirst ? BinaryPrimitives.ReadUInt64BigEndian(slot) : BinaryPrimitives.ReadUInt64LittleEndian(slot));
                break;
        }
        return raw;
    }

    private static void Write(Span<byte> slot, uint value, bool msbFirst)
    {
        for (int i = 0; i < slot.Length; i++)
        {
            int shift = 8 * (msbFirst ? slot.Length - 1 - i : i);
            slot[i] = (byte)(value >> shift);
        }
    }

    private static ulong Read(ReadOnlySpan<byte> slot, bool msbFirst)
    {
        ulong value = 0;
        for (int i = 0; i < slot.Length; i++)
        {
            int shift = 8 * (msbFirst ? slot.Length - 1 - i : i);
            value |= (ulong)slot[i] << shift;
        }
        return value;
    }

    public void Dispose()
    {
        connection.Dispose();
    }
}
