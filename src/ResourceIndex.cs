using System;
using System.Collections.Generic;
using System.IO;
using App.Charting;

internal sealed partial class ResourceIndex
{
    private List<PacketHeader3> headers;
    private Dictionary<long, DataNode2> nodes;
    private SortedDictionary<string, DigestState2> digests;
    internal ResourceIndex(bool option, ElfFile file)
    {
        headers = new List<PacketHeader3>();
        nodes = new Dictionary<long, DataNode2>();
        digests = new SortedDictionary<string, DigestState2>();
        // Collects the sections whose name has the table prefix and whose size is non-zero. A
        // later duplicate name replaces an earlier one.
        Dictionary<string, ElfFile.ElfSection> sections = new Dictionary<string, ElfFile.ElfSection>();
        foreach (ElfFile.ElfSection section in file.Sections())
        {
            if (section.Name.StartsWith(StringTable.Get(2071414049)) && section.GetHeader().GetSize() > 0ul)
            {
                sections[section.Name] = section;
            }
        }
        // All three named sections must be present; a missing one throws KeyNotFoundException from
        // the dictionary.
        ElfFile.ElfSection nodeSection = sections[StringTable.Get(2071413459)];
        ElfFile.ElfSection headerSection = sections[StringTable.Get(2071413447)];
        ElfFile.ElfSection digestSection = sections[StringTable.Get(2071413493)];
        BinaryReader reader = file.Reader();
        reader.BaseStream.Position = (long)headerSection.GetHeader().GetOffset();
        // Walks header records until the end of the header section. Each header reports its own
        // length.
        while (reader.BaseStream.Position < (long)(headerSection.GetHeader().GetOffset() + headerSection.GetHeader().GetSize()))
        {
            int headerLength = 0;
            // Offsets are kept relative to the start of the header section.
            long headerStart = reader.BaseStream.Position - (long)headerSection.GetHeader().GetOffset();
            PacketHeader3 header = new PacketHeader3(reader, option, ref headerLength);
            this.GetHeaders().Add(header);
            long dataStart = reader.BaseStream.Position - (long)headerSection.GetHeader().GetOffset();
            // The payload length is the header's total length minus the bytes the header parse
            // consumed.
            byte[] data = reader.ReadBytes((int)header.Length - headerLength);
            // The position after the payload is saved, because reading nodes and resources moves
            // the reader elsewhere.
            long next = reader.BaseStream.Position;
            Dictionary<ulong, DataNode2> entries = ReadNodes(nodeSection, reader, header.Offset);
            this.ReadResource(reader, header, headerStart, dataStart, ref data, ref entries, option, digestSection);
            // The position is restored so the next header is read right after this payload.
            reader.BaseStream.Position = next;
        }
        // The index is attached to the file before sections are linked, since linking may rely on
        // it.
        file.AttachIndex(this);
        this.LinkSections(file);
    }
}

internal sealed partial class ResourceIndex
{
    internal List<PacketHeader3> GetHeaders()
    {
        return headers;
    }

    /// <summary>
    /// The located objects by name: address and length in bits.
    /// </summary>
    internal SortedDictionary<string, DigestState2> bmld()
    {
        return digests;
    }

    internal Dictionary<long, DataNode2> GetNodes()
    {
        return nodes;
    }

    /// <summary>
    /// Reads an initial length: 4 bytes, or 0xFFFFFFFF followed by 8 bytes (wide offsets).
    /// </summary>
    internal static long ReadValue(BinaryReader reader, bool isBigEndian, out bool wide)
    {
        long value = ReadValue(reader, 4, isBigEndian);
        wide = value == 0xFFFFFFFFL;
        return wide ? ReadValue(reader, 8, isBigEndian) : value;
    }

    /// <summary>
    /// Reads an unsigned value of size bytes in the file's byte order.
    /// </summary>
    internal static long ReadValue(BinaryReader reader, int size, bool isBigEndian)
    {
        byte[] bytes = reader.ReadBytes(size);
        if (bytes.Length < size)
        {
            throw new EndOfStreamException();
        }
        ulong value = 0;
        for (int i = 0; i < size; i++)
        {
            int index = isBigEndian ? i : size - 1 - i;
            value = (value << 8) | bytes[index];
        }
        return (long)value;
    }

    static ulong ReadUnsigned(BinaryReader reader)
    {
        ulong value = 0;
        int shift = 0;
        byte b;
        do
        {
            b = reader.ReadByte();
            value |= (ulong)(b & 0x7F) << shift;
            shift += 7;
        }
        while ((b & 0x80) != 0);
        return value;
    }

    static long ReadSigned(BinaryReader reader)
    {
        long value = 0;
        int shift = 0;
        byte b;
        do
        {
            b = reader.ReadByte();
            value |= (long)(b & 0x7F) << shift;
            shift += 7;
        }
        while ((b & 0x80) != 0);
        if (shift < 64 && (b & 0x40) != 0)
        {
            value |= -1L << shift;
        }
        return value;
    }

    static string ReadString(BinaryReader reader)
    {
        List<byte> bytes = new List<byte>();
        byte b;
        while ((b = reader.ReadByte()) != 0)
        {
            bytes.Add(b);
        }
        return System.Text.Encoding.UTF8.GetString(bytes.ToArray());
    }

    /// <summary>
    /// Reads the abbreviation table at offset inside the abbreviation section: each code maps to
    /// a template entry with its tag, children flag and attribute forms.
    /// </summary>
    Dictionary<ulong, DataNode2> ReadNodes(ElfFile.ElfSection section, BinaryReader reader, ulong offset)
    {
        Dictionary<ulong, DataNode2> entries = new Dictionary<ulong, DataNode2>();
        reader.BaseStream.Position = (long)(section.GetHeader().GetOffset() + offset);
        ulong code;
        while ((code = ReadUnsigned(reader)) != 0)
        {
            NodePath tag = (NodePath)ReadUnsigned(reader);
            DataNode2 entry = new DataNode2(tag, reader.ReadByte() != 0);
            while (true)
            {
                DwarfAttribute attribute = (DwarfAttribute)ReadUnsigned(reader);
                AttributeForm form = (AttributeForm)ReadUnsigned(reader);
                if (attribute == DwarfAttribute.none && form == AttributeForm.none)
                {
                    break;
                }
                entry.GetAttributes()[attribute] = new KeyedValue(attribute, form);
            }
            entries[code] = entry;
        }
        return entries;
    }

    /// <summary>
    /// Reads the entries of one unit from its payload. Entries are keyed by their offset in the
    /// section; references within the unit are turned into section offsets as well.
    /// </summary>
    void ReadResource(BinaryReader reader, PacketHeader3 header, long headerStart, long dataStart, ref byte[] data, ref Dictionary<ulong, DataNode2> entries, bool option, ElfFile.ElfSection digestSection)
    {
        NodeOwner owner = new NodeOwner(header);
        Stack<DataNode2> parents = new Stack<DataNode2>();
        int offsetSize = header.UsesWideOffsets() ? 8 : 4;
        using (BinaryReader unit = new BinaryReader(new MemoryStream(data)))
        {
            while (unit.BaseStream.Position < unit.BaseStream.Length)
            {
                long position = dataStart + unit.BaseStream.Position;
                ulong code = ReadUnsigned(unit);
                if (code == 0)
                {
                    if (parents.Count > 0)
                    {
                        parents.Pop();
                    }
                    continue;
                }
                if (!entries.TryGetValue(code, out DataNode2 template))
                {
                    break;
                }
                DataNode2 parent = parents.Count > 0 ? parents.Peek() : null;
                DataNode2 node = new DataNode2(parent, position, template);
                node.SetOwner(owner);
                foreach (KeyedValue value in node.GetAttributes().Values)
                {
                    value.Value = ReadForm(unit, reader, value.GetForm(), header, headerStart, offsetSize, option, digestSection);
                }
                parent?.Children.Add(node);
                header.Nodes.Add(node);
                nodes[position] = node;
                if (node.IsInline())
                {
                    parents.Push(node);
                }
            }
        }
    }

    object ReadForm(BinaryReader unit, BinaryReader file, AttributeForm form, PacketHeader3 header, long headerStart, int offsetSize, bool bigEndian, ElfFile.ElfSection strings)
    {
        switch (form)
        {
        case AttributeForm.addr:
            return (ulong)ReadValue(unit, header.AddressSize, bigEndian);
        case AttributeForm.data1:
        case AttributeForm.flag:
            return (ulong)unit.ReadByte();
        case AttributeForm.data2:
            return (ulong)ReadValue(unit, 2, bigEndian);
        case AttributeForm.data4:
            return (ulong)ReadValue(unit, 4, bigEndian);
        case AttributeForm.data8:
        case AttributeForm.ref_sig8:
            return (ulong)ReadValue(unit, 8, bigEndian);
        case AttributeForm.sdata:
            return ReadSigned(unit);
        case AttributeForm.udata:
            return ReadUnsigned(unit);
        case AttributeForm.flag_present:
            return 1UL;
        case AttributeForm.@string:
            return ReadString(unit);
        case AttributeForm.strp:
        {
            long offset = ReadValue(unit, offsetSize, bigEndian);
            if (strings == null)
            {
                return offset;
            }
            long saved = file.BaseStream.Position;
            file.BaseStream.Position = (long)strings.GetHeader().GetOffset() + offset;
            string text = ReadString(file);
            file.BaseStream.Position = saved;
            return text;
        }
        case AttributeForm.block1:
            return unit.ReadBytes(unit.ReadByte());
        case AttributeForm.block2:
            return unit.ReadBytes((int)ReadValue(unit, 2, bigEndian));
        case AttributeForm.block4:
            return unit.ReadBytes((int)ReadValue(unit, 4, bigEndian));
        case AttributeForm.block:
        case AttributeForm.exprloc:
            return unit.ReadBytes((int)ReadUnsigned(unit));
        case AttributeForm.ref1:
            return headerStart + unit.ReadByte();
        case AttributeForm.ref2:
            return headerStart + ReadValue(unit, 2, bigEndian);
        case AttributeForm.ref4:
            return headerStart + ReadValue(unit, 4, bigEndian);
        case AttributeForm.ref8:
            return headerStart + ReadValue(unit, 8, bigEndian);
        case AttributeForm.ref_udata:
            return headerStart + (long)ReadUnsigned(unit);
        case AttributeForm.ref_addr:
            return ReadValue(unit, header.Version <= 2 ? header.AddressSize : offsetSize, bigEndian);
        case AttributeForm.sec_offset:
            return ReadValue(unit, offsetSize, bigEndian);
        case AttributeForm.indirect:
            return ReadForm(unit, file, (AttributeForm)ReadUnsigned(unit), header, headerStart, offsetSize, bigEndian, strings);
        default:
            throw new NotSupportedException(form.ToString());
        }
    }

    /// <summary>
    /// Indexes every variable that has a fixed address (a location of DW_OP_addr) by name, with
    /// its size in bits from its type.
    /// </summary>
    void LinkSections(ElfFile file)
    {
        foreach (DataNode2 node in nodes.Values)
        {
            if (node.GetPath() != NodePath.variable || string.IsNullOrEmpty(node.Name))
            {
                continue;
            }
            byte[] location = node.GetValue(DwarfAttribute.location) as byte[];
            if (location == null || location.Length < 2 || location[0] != 3)
            {
                continue;
            }
            PacketHeader3 unit = node.GetOwner().Unit;
            ulong address = 0;
            for (int i = 0; i < unit.AddressSize && i + 1 < location.Length; i++)
            {
                int index = unit.IsBigEndian ? i : unit.AddressSize - 1 - i;
                address = (address << 8) | location[1 + index];
            }
            digests[node.Name] = new DigestState2(address, GetByteSize(node) * 8UL, 0u, -1L, node);
        }
    }

    /// <summary>
    /// The size in bytes of an entry's type, following typedefs and qualifiers; arrays multiply
    /// by their element count.
    /// </summary>
    ulong GetByteSize(DataNode2 node)
    {
        for (int depth = 0; node != null && depth < 32; depth++)
        {
            object size = node.GetValue(DwarfAttribute.byte_size);
            if (size != null)
            {
                return System.Convert.ToUInt64(size);
            }
            DataNode2 type = null;
            object reference = node.GetValue(DwarfAttribute.type);
            if (reference != null)
            {
                nodes.TryGetValue(System.Convert.ToInt64(reference), out type);
            }
            if (node.GetPath() == NodePath.array_type && type != null)
            {
                ulong count = 1;
                foreach (DataNode2 child in node.Children)
                {
                    object upper = child.GetValue(DwarfAttribute.upper_bound);
                    object number = child.GetValue(DwarfAttribute.count);
                    if (number != null)
                    {
                        count *= System.Convert.ToUInt64(number);
                    }
                    else if (upper != null)
                    {
                        count *= System.Convert.ToUInt64(upper) + 1;
                    }
                }
                return count * GetByteSize(type);
            }
            node = type;
        }
        return 0;
    }
}
