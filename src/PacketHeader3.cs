/*
 * Reads a unit header from a BinaryReader in the given byte order. The header holds a length whose
 * encoding also tells whether offsets are wide, a two-byte version, an offset of 4 or 8 bytes and
 * a one-byte field exposed as AddressSize. Through headerLengthWithChecksum it reports how many
 * bytes followed the length field.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal sealed partial class PacketHeader3 {
    private bool isBigEndian;
    private bool wideOffsets;
    private ulong length;
    private ushort version;
    private ulong offset;
    private byte flags;
    private List<DataNode2> nodes = new List<DataNode2>();
    internal PacketHeader3(BinaryReader reader, bool isBigEndian, ref int headerLengthWithChecksum) {
        this.Assign(isBigEndian);
        headerLengthWithChecksum = 0;
        // The length field is not added to the count, and its out flag picks the offset width used
        // below.
        this.length = (ulong)ResourceIndex.ReadValue(reader, isBigEndian, out var wide);
        this.UsesWideOffsets(wide);
        this.version = (ushort)ResourceIndex.ReadValue(reader, 2, isBigEndian);
        // Version 0 is rejected, and the message includes the version that was read.
        if (this.version < 1) {
            throw new NotSupportedException(string.Format(StringTable.GetString(2071414029), this.version));
        }
        headerLengthWithChecksum += 2;
        this.offset = (ulong)ResourceIndex.ReadValue(reader, this.UsesWideOffsets() ? 8 : 4, isBigEndian);
        headerLengthWithChecksum += this.UsesWideOffsets() ? 8 : 4;
        this.Assign((byte)ResourceIndex.ReadValue(reader, 1, isBigEndian));
        // The count ends at 2 + 4 + 1 = 7 bytes with narrow offsets, or 2 + 8 + 1 = 11 with wide
        // ones.
        ++headerLengthWithChecksum;
    }
    public ulong Length {
        get {
            return this.length;
        }
        private set {
            this.length = value;
        }
    }
    public ushort Version {
        get {
            return this.version;
        }
        private set {
            this.version = value;
        }
    }
    public ulong Offset {
        get {
            return this.offset;
        }
        private set {
            this.offset = value;
        }
    }
}

internal sealed partial class PacketHeader3 {
    public bool IsBigEndian => isBigEndian;

    /// <summary>
    /// The size in bytes of a target address in this unit.
    /// </summary>
    public byte AddressSize => flags;

    public List<DataNode2> Nodes => nodes;

    void Assign(bool value) {
        isBigEndian = value;
    }

    void Assign(byte value) {
        flags = value;
    }

    public bool UsesWideOffsets() {
        return wideOffsets;
    }

    void UsesWideOffsets(bool value) {
        wideOffsets = value;
    }
}
