using System.Text;
using App.Charting;
using Xunit;

namespace Program.Tests;

public class Asap2ElfDbcCanTests : IDisposable
{
    readonly string folder = Path.Combine(Path.GetTempPath(), "h8tests-" + Guid.NewGuid().ToString("N"));

    public Asap2ElfDbcCanTests() => Directory.CreateDirectory(folder);

    public void Dispose() => Directory.Delete(folder, true);

    const string Dbc = """
        VERSION "1.0"

        NS_ :
        	CM_
        	BA_DEF_

        BS_:

        BU_: ECU TCU

        BO_ 256 EngineData: 8 ECU
         SG_ EngineSpeed : 7|16@0+ (0.25,0) [0|16383.75] "rpm" TCU
         SG_ Mode M : 23|8@0+ (1,0) [0|255] "" TCU

        CM_ BO_ 256 "Engine frame";
        CM_ SG_ 256 EngineSpeed "Crank speed";
        BA_DEF_ BO_ "GenMsgCycleTime" INT 0 10000;
        BA_DEF_DEF_ "GenMsgCycleTime" 100;
        BA_ "GenMsgCycleTime" BO_ 256 20;
        VAL_ 256 Mode 0 "Off" 1 "On" ;
        """;

    [Fact]
    public void DbcFileLoadsAndSavesBack()
    {
        string path = Path.Combine(folder, "in.dbc");
        File.WriteAllText(path, Dbc);
        Database db = Database.LoadFile(path);
        string saved = Path.Combine(folder, "out.dbc");
        db.Save(saved);
        string text = File.ReadAllText(saved);
        Database again = Database.LoadFile(saved);

        foreach (Database d in new[] { db, again })
        {
            Assert.Equal("1.0", d.Version);
            Assert.Equal(2, d.CountNodes());
            Assert.Equal(2, d.CountSignals());
            Database.Message message = d.Nodes["ECU"].Messages.Single();
            Assert.Equal(256u, message.ID);
            Assert.Equal("Engine frame", message.Comment);
            Assert.Equal("20", message.Attributes["GenMsgCycleTime"].Value);
            Database.Signal speed = message.FindSignal("EngineSpeed");
            Assert.Equal(8, speed.StartBit);
            Assert.Equal(0.25, speed.Factor);
            Assert.Equal("Crank speed", speed.Comment);
            Assert.Equal(new[] { "TCU" }, speed.Receivers);
            Database.Signal mode = message.FindSignal("Mode");
            Assert.True(mode.IsMultiplexer);
            Assert.Equal("On", mode.ValueDescriptions[1]);
            Assert.Equal(100L, d.AttributeDefinitions["GenMsgCycleTime"].Value);
            // A multiplexer without a multiplexed member is reported.
            Assert.Contains(message, d.CollectWarnings().Keys);
        }
        Assert.Contains(" SG_ EngineSpeed : 7|16@0+ (0.25,0) [0|16383.75] \"rpm\" TCU", text);
        Assert.Contains("BA_DEF_ BO_ \"GenMsgCycleTime\" INT 0 10000;", text);
    }

    sealed class Node : BoolValue2
    {
    }

    /// <summary>
    /// A minimal ELF32 image: null, .symtab, .strtab and .shstrtab sections and one object symbol.
    /// </summary>
    static byte[] MakeElf(bool bigEndian, string symbol, uint value, uint size)
    {
        byte[] strtab = Encoding.ASCII.GetBytes("\0" + symbol + "\0");
        byte[] shstrtab = Encoding.ASCII.GetBytes("\0.symtab\0.strtab\0.shstrtab\0");
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        void U16(int v) { var b = BitConverter.GetBytes((ushort)v); if (bigEndian) Array.Reverse(b); w.Write(b); }
        void U32(uint v) { var b = BitConverter.GetBytes(v); if (bigEndian) Array.Reverse(b); w.Write(b); }
        uint symOffset = 52, strOffset = symOffset + 32, shstrOffset = strOffset + (uint)strtab.Length;
        uint shOffset = shstrOffset + (uint)shstrtab.Length;
        w.Write(new byte[] { 0x7F, (byte)'E', (byte)'L', (byte)'F', 1, (byte)(bigEndian ? 2 : 1), 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 });
        U16(2); U16(20); U32(1); U32(0); U32(0); U32(shOffset); U32(0);
        U16(52); U16(0); U16(0); U16(40); U16(4); U16(3);
        w.Write(new byte[16]);
        U32(1); U32(value); U32(size); w.Write((byte)0x11); w.Write((byte)0); U16(5);
        w.Write(strtab);
        w.Write(shstrtab);
        void Section(uint name, uint type, uint offset, uint length, uint link, uint entsize)
        {
            U32(name); U32(type); U32(0); U32(0); U32(offset); U32(length); U32(link); U32(0); U32(1); U32(entsize);
        }
        Section(0, 0, 0, 0, 0, 0);
        Section(1, 2, symOffset, 32, 2, 16);
        Section(9, 3, strOffset, (uint)strtab.Length, 0, 0);
        Section(17, 3, shstrOffset, (uint)shstrtab.Length, 0, 0);
        return ms.ToArray();
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ElfSymbolAddressIsWrittenToItsNode(bool bigEndian)
    {
        string path = Path.Combine(folder, "image.elf");
        File.WriteAllBytes(path, MakeElf(bigEndian, "engineSpeed", 0x40001234, 4));
        using ElfFile elf = ElfFile.Open(path);
        Assert.NotNull(elf);
        Assert.Equal(new[] { ".symtab", ".strtab", ".shstrtab" }, elf.Sections().Select(s => s.Name));
        elf.Load(null, false, 0);
        ElfFile.ElfSymbolEntry symbol = elf.NamedSymbols()["engineSpeed"];
        Assert.Equal(ElfFile.SymbolType.Object, symbol.GetHeader().Type);
        Assert.Equal(4ul, symbol.GetHeader().GetSize());

        var moved = new Node { Name = "engineSpeed", Address = 0x100 };
        var unmatched = new Node { Name = "missing", Address = 0x200 };
        var settings = new List<TypedSetting>
        {
            new TypedSetting(moved, AddressAdjustResult.AdjustAddress, symbol.GetHeader().Value, symbol.GetHeader().GetSize()),
            new TypedSetting(unmatched, AddressAdjustResult.NotMatched),
        };
        uint count = elf.WriteSections(settings, Path.Combine(folder, "out", "image.a2l"), null, false, true);
        Assert.Equal(1u, count);
        Assert.Equal(0x40001234u, moved.Address);
        Assert.Equal(0x200u, unmatched.Address);
    }
}
