using System.Collections.Generic;

/// <summary>
/// Gathers the bytes that arrive from the network into XCP on Ethernet frames: a header of
/// <c>length</c> bytes (LEN and CTR, two bytes each, least significant byte first) and then LEN
/// bytes of packet.
/// </summary>
internal sealed class ByteAccumulator {
    private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(ByteAccumulator));
    private int length;
    private int capacity;
    private List<byte> bytes = new List<byte>();
    /// <summary>
    /// Marker byte defaults to 0xFF.
    /// </summary>
    private int marker = 0xFF;
    public ByteAccumulator(int length) {
        this.length = length;
        // Capacity allows one byte more than the requested length.
        this.capacity = this.length + 1;
    }

    public int Count {
        get {
            lock (bytes) {
                return bytes.Count;
            }
        }
    }

    public void Append(byte[] data, int offset, int count) {
        lock (bytes) {
            for (int i = 0; i < count; i++) {
                bytes.Add(data[offset + i]);
            }
        }
    }

    /// <summary>
    /// Takes the next whole frame. A frame whose LEN is 0 carries no packet and is dropped.
    /// </summary>
    public bool TryTake(out ushort counter, out byte[] packet) {
        lock (bytes) {
            while (bytes.Count >= capacity) {
                int packetLength = bytes[0] | (bytes[1] << 8);
                counter = (ushort)(bytes[2] | (bytes[3] << 8));
                if (packetLength == 0) {
                    Log.Warn("Empty XCP frame dropped");
                    bytes.RemoveRange(0, length);
                    continue;
                }
                if (bytes.Count < length + packetLength) {
                    break;
                }
                packet = bytes.GetRange(length, packetLength).ToArray();
                bytes.RemoveRange(0, length + packetLength);
                return true;
            }
        }
        counter = 0;
        packet = null;
        return false;
    }

    public void Clear() {
        lock (bytes) {
            bytes.Clear();
        }
    }

    /// <summary>
    /// Puts the header in front of a packet.
    /// </summary>
    public static byte[] Frame(ushort counter, byte[] packet) {
        byte[] frame = new byte[4 + packet.Length];
        frame[0] = (byte)packet.Length;
        frame[1] = (byte)(packet.Length >> 8);
        frame[2] = (byte)counter;
        frame[3] = (byte)(counter >> 8);
        System.Array.Copy(packet, 0, frame, 4, packet.Length);
        return frame;
    }
}
