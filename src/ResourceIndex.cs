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
