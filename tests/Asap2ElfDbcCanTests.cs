using System.Text;
using System.Text.Json;
using App.Charting;
using IxroTec.Models.CanConfiguration;
using IxroTec.Models.CanConfiguration.Enums;
using Xunit;

namespace Program.Tests;

public class Asap2ElfDbcCanTests : IDisposable
{
    readonly string folder = Path.Combine(Path.GetTempPath(), "asap2-tests-" + Guid.NewGuid().ToString("N"));

    public Asap2ElfDbcCanTests() => Directory.CreateDirectory(folder);

    public void Dispose() => Directory.Delete(folder, true);

    const string Dbc = """
        VERSION "1.0"

        NS_ :
        	CM_
        	BA_DEF_

        BS_:

        BU_: ECU TCU

        VAL_TABLE_ OnOff 0 "Off" 1 "On" ;
        VAL_TABLE_ Unused;

        BO_ 256 EngineData: 8 ECU
         SG_ EngineSpeed : 7|16@0+ (0.25,0) [0|16383.75] "rpm" TCU
         SG_ Mode M : 23|8@0+ (1,0) [0|255] "" TCU
         SG_ Ratio : 39|32@0+ (1,0) [0|1] "" TCU

        EV_ EnvTemp: 0 [-40|150] "degC" 20 1 DUMMY_NODE_VECTOR0 Vector__XXX;

        CM_ BO_ 256 "Engine frame";
        CM_ SG_ 256 EngineSpeed "Crank speed";
        BA_DEF_ BO_ "GenMsgCycleTime" INT 0 10000;
        BA_DEF_DEF_ "GenMsgCycleTime" 100;
        BA_ "GenMsgCycleTime" BO_ 256 20;
        VAL_ 256 Mode 0 "Off" 1 "On" ;
        SIG_VALTYPE_ 256 Ratio : 1;
        SIG_GROUP_ 256 Group1 1 : EngineSpeed Mode;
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
            Assert.Equal(3, d.CountSignals());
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
            Assert.Equal(A2LDataType.FLOAT32_IEEE, message.FindSignal("Ratio").DataType);
            Assert.Equal("On", d.ValueTables["OnOff"].Descriptions[1]);
            Assert.Empty(d.ValueTables["Unused"].Descriptions);
            Assert.Equal(150.0, d.EnvironmentVariables["EnvTemp"].Max);
            Assert.Equal("degC", d.EnvironmentVariables["EnvTemp"].Unit);
            Assert.Equal(new[] { "EngineSpeed", "Mode" }, d.SignalGroups[256].SignalNames.OrderBy(n => n));
            // A multiplexer without a multiplexed member is reported.
            Assert.Contains(message, d.CollectWarnings().Keys);
        }
        Assert.Contains(" SG_ EngineSpeed : 7|16@0+ (0.25,0) [0|16383.75] \"rpm\" TCU", text);
        Assert.Contains("BA_DEF_ BO_ \"GenMsgCycleTime\" INT 0 10000;", text);
        Assert.Single(text.Split('\n'), l => l.StartsWith("SIG_VALTYPE_"));
    }

    sealed class Node : BoolValue2
    {
    }

    /// <summary>
    /// A minimal ELF image: null, .symtab, .strtab and .shstrtab sections and one object symbol.
    /// </summary>
    static byte[] MakeElf(bool wide, bool bigEndian, string symbol, ulong value, ulong size)
    {
        byte[] strtab = Encoding.ASCII.GetBytes("\0" + symbol + "\0");
        byte[] shstrtab = Encoding.ASCII.GetBytes("\0.symtab\0.strtab\0.shstrtab\0");
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        void Put(byte[] b) { if (bigEndian) Array.Reverse(b); w.Write(b); }
        void U16(int v) => Put(BitConverter.GetBytes((ushort)v));
        void U32(ulong v) => Put(BitConverter.GetBytes((uint)v));
        void U64(ulong v) => Put(BitConverter.GetBytes(v));
        void Addr(ulong v) { if (wide) U64(v); else U32(v); }
        uint headerSize = wide ? 64u : 52u, symSize = wide ? 24u : 16u, shSize = wide ? 64u : 40u;
        ulong symOffset = headerSize, strOffset = symOffset + 2 * symSize, shstrOffset = strOffset + (ulong)strtab.Length;
        ulong shOffset = shstrOffset + (ulong)shstrtab.Length;
        w.Write(new byte[] { 0x7F, (byte)'E', (byte)'L', (byte)'F', (byte)(wide ? 2 : 1), (byte)(bigEndian ? 2 : 1), 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 });
        U16(2); U16(20); U32(1); Addr(0); Addr(0); Addr(shOffset); U32(0);
        U16((int)headerSize); U16(0); U16(0); U16((int)shSize); U16(4); U16(3);
        w.Write(new byte[symSize]);
        if (wide)
        {
            U32(1); w.Write((byte)0x11); w.Write((byte)0); U16(5); U64(value); U64(size);
        }
        else
        {
            U32(1); U32(value); U32(size); w.Write((byte)0x11); w.Write((byte)0); U16(5);
        }
        w.Write(strtab);
        w.Write(shstrtab);
        void Section(uint name, uint type, ulong offset, ulong length, uint link, ulong entsize)
        {
            U32(name); U32(type); Addr(0); Addr(0); Addr(offset); Addr(length); U32(link); U32(0); Addr(1); Addr(entsize);
        }
        Section(0, 0, 0, 0, 0, 0);
        Section(1, 2, symOffset, 2 * symSize, 2, symSize);
        Section(9, 3, strOffset, (ulong)strtab.Length, 0, 0);
        Section(17, 3, shstrOffset, (ulong)shstrtab.Length, 0, 0);
        return ms.ToArray();
    }

    [Theory]
    [InlineData(false, false)]
    [InlineData(false, true)]
    [InlineData(true, true)]
    public void ElfSymbolAddressIsWrittenToItsNode(bool wide, bool bigEndian)
    {
        string path = Path.Combine(folder, "image.elf");
        File.WriteAllBytes(path, MakeElf(wide, bigEndian, "engineSpeed", 0x40001234, 4));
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

    /// <summary>
    /// The CAN configuration's file form is JSON (the window reads it with JsonSerializer): a bus
    /// with a send message, its signal and a lambda module comes back whole, each message knowing
    /// its bus and answering to the flash writer's kind names.
    /// </summary>
    [Fact]
    public void CanBusConfigurationSurvivesJsonExportAndImport()
    {
        var bus = new CanConfigInstance(1);
        var send = new CanMessage("Dash", "1A0", 8, 20) { Type = MessageType.Output, IsEnabled = false };
        send.Measurements.Add(new CanConfigMeasurement("rpm", "Rpm", "", false, 8, 16, IxroTec.Models.CanConfiguration.Enums.ByteOrder.LittleEndian, UnitSignatureType.Unsigned, 0.5, 0, 0, 8000));
        var lambda = new CanMessage("Wideband", "2F0", 8, 10) { Type = MessageType.LambdaInput };
        lambda.LambdaInputs.Add(new CanLambdaInput("WIDEBAND_2", LambdaInputType.mVoltage));
        bus.CanMessages.Add(send);
        bus.CanMessages.Add(lambda);

        var back = JsonSerializer.Deserialize<CanConfigInstance>(JsonSerializer.Serialize(bus));

        Assert.Equal(2, back.CanMessages.Count);
        CanMessage dash = back.CanMessages[0];
        Assert.Equal("1A0", dash.ID);
        Assert.Equal(20, dash.Frequency);
        Assert.False(dash.IsEnabled);
        Assert.Equal(MessageType.SENDKTYPE, dash.MessageType);
        Assert.Same(back, dash.CanConfigInstance);
        Assert.Equal(0.5, dash.Measurements.Single().Gain);
        Assert.Equal(8, dash.Measurements.Single().StartPosition);
        Assert.Equal(MessageType.LambdaModule, back.CanMessages[1].MessageType);
        Assert.Equal(LambdaInputType.mVoltage, back.CanMessages[1].LambdaInputs.Single().Type);
    }
}
