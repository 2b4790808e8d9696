using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using IxroTec.UIManagement;
using Xunit;

namespace Program.Tests;

/// <summary>
/// The tune (Tune): its file, its characteristics with undo and copy, and the control unit
/// reached through its request queue and the ECU stand-in.
/// </summary>
[Collection("AppPaths root")]
public class TuneTests : System.IDisposable
{
    private const uint Base = 0x80000000;

    private readonly string folder = Directory.CreateTempSubdirectory("tune-tests").FullName;

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// A tune with a value (FLOAT32 at +0x10), a 2 x 3 map (UWORD, factor 0.1, at +0x20) and its
    /// two axes (UBYTE at +0x40 and +0x48).
    /// </summary>
    private string WriteTune(string name, int port = 0, double ignition = 10.0, params (string Key, string Value)[] properties)
    {
        JsonObject document = new JsonObject
        {
            ["Format"] = "Default",
            ["Properties"] = new JsonObject
            {
                ["Name"] = name,
                ["Version"] = "1.2.0",
                ["EcuAddress"] = "127.0.0.1",
                ["EcuPort"] = port.ToString(),
                ["EcuBus"] = "UDP"
            },
            ["Axes"] = new JsonArray
            {
                new JsonObject { ["Name"] = "RpmAxis", ["Address"] = Base + 0x40, ["DataType"] = "UBYTE", ["Factor"] = 100.0, ["Values"] = new JsonArray { 10.0, 20.0 } },
                new JsonObject { ["Name"] = "LoadAxis", ["Address"] = Base + 0x48, ["DataType"] = "UBYTE", ["Values"] = new JsonArray { 30.0, 60.0, 90.0 } }
            },
            ["Measurements"] = new JsonArray { new JsonObject { ["Name"] = "EngineSpeed" } },
            ["Characteristics"] = new JsonArray
            {
                new JsonObject { ["Name"] = "Ignition", ["Address"] = Base + 0x10, ["DataType"] = "FLOAT32_IEEE", ["IsLiveTunable"] = true, ["Value"] = ignition },
                new JsonObject
                {
                    ["Name"] = "Fuel", ["Address"] = Base + 0x20, ["DataType"] = "UWORD", ["Factor"] = 0.1, ["IsLiveTunable"] = true,
                    ["AxisNames"] = new JsonArray { "RpmAxis", "LoadAxis" },
                    ["Value"] = new JsonArray { new JsonArray { 1.0, 2.0, 3.0 }, new JsonArray { 4.0, 5.0, 6.0 } }
                }
            }
        };
        foreach ((string key, string value) in properties)
        {
            document["Properties"][key] = value;
        }
        string path = Path.Combine(folder, name + ".tune");
        File.WriteAllText(path, document.ToJsonString());
        return path;
    }

    private static EcuRequest Send(Tune tune, EcuRequest request)
    {
        TaskCompletionSource<EcuRequest> done = new TaskCompletionSource<EcuRequest>();
        request.Callback = r => done.SetResult(r);
        tune.SendRequest(request);
        Assert.True(done.Task.Wait(10000));
        return done.Task.Result;
    }

    [Fact]
    public void TableChangeIsUndoneThenSavedAndReopened()
    {
        string path = WriteTune("base");
        Tune tune = new Tune(path, true);
        Assert.True(tune.IsLoaded());
        Assert.Equal(new double[,] { { 1, 2, 3 }, { 4, 5, 6 } }, (double[,])tune.GetCharacteristic("Fuel").Value);

        Assert.Equal(EcuErrors.EcuError.Success, tune.SetCharacteristicValue("Fuel", new double[,] { { 1, 2, 3 }, { 4, 9, 6 } }, null, true, true, false));
        Assert.True(tune.IsModified());
        Assert.Equal(1, tune.GetUndoCount());
        Assert.Equal("Fuel", tune.Undo());
        Assert.Equal(5.0, ((double[,])tune.GetCharacteristic("Fuel").Value)[1, 1]);
        Assert.False(tune.CanUndo());
        Assert.False(tune.IsModified());

        tune.SetCharacteristicValue("Fuel", new double[,] { { 1, 2, 3 }, { 4, 7, 6 } }, new[] { new double[] { 10, 25 }, new double[] { 30, 60, 90 } }, true, true, false);
        Assert.Equal(EcuErrors.EcuError.Success, tune.Save());
        Assert.False(tune.IsModified());

        Tune reopened = new Tune(path, true);
        Assert.Equal(7.0, ((double[,])reopened.GetCharacteristic("Fuel").Value)[1, 1]);
        Assert.Equal(new double[] { 10, 25 }, reopened.GetCharacteristic("Fuel").GetAxes()[0]);
        Assert.Equal(7.0, ((double[,])reopened.GetOriginalParameter("Fuel").Value)[1, 1]);
        Assert.Contains("Fuel", reopened.GetMarkedNames());
        Assert.Equal("EngineSpeed", reopened.FindMeasurement("EngineSpeed").Name);
    }

    [Fact]
    public void ValueOfAnotherShapeOrUnknownNameIsRefusedAndBadFileLeavesTuneUnloaded()
    {
        Tune tune = new Tune(WriteTune("base"), true);
        Assert.Equal(EcuErrors.EcuError.MismatchedDataTypes, tune.SetCharacteristicValue("Fuel", new double[] { 1, 2 }, null, true, true, false));
        Assert.Equal(EcuErrors.EcuError.CharacteristicNotFound, tune.SetCharacteristicValue("Nope", 1.0, null, true, true, false));
        Assert.Equal(0, tune.GetUndoCount());

        string other = Path.Combine(folder, "other.tune");
        File.WriteAllText(other, "{\"Characteristics\": []}");
        Assert.Equal(EcuErrors.EcuError.FileTypeNotRecognized, tune.LoadTuneFile(other, true));
        Assert.False(new Tune(other, true).IsLoaded());

        string broken = Path.Combine(folder, "broken.tune");
        File.WriteAllText(broken, File.ReadAllText(WriteTune("axisless")).Replace("\"Name\":\"RpmAxis\"", "\"Name\":\"OtherAxis\""));
        Assert.Equal(EcuErrors.EcuError.FileTypeNotRecognized, tune.LoadTuneFile(broken, true));
        Assert.False(tune.IsLoaded());
    }

    [Fact]
    public void CharacteristicIsCopiedToAnotherTune()
    {
        Tune source = new Tune(WriteTune("source", ignition: 14.5), true);
        Tune target = new Tune(WriteTune("target"), true);

        Assert.True(source.CopyCharacteristicTo("Ignition", target, out bool isEqual, false));
        Assert.False(isEqual);
        Assert.Equal(14.5, (double)target.GetCharacteristic("Ignition").Value);
        Assert.Equal(1, target.GetUndoCount());
        Assert.True(source.CopyCharacteristicTo("Ignition", target, out isEqual, false));
        Assert.True(isEqual);

        Tune empty = new Tune(string.Empty, true);
        Assert.True(source.CopyCharacteristicTo("Fuel", empty, out isEqual, true));
        Assert.Equal((double[,])source.GetCharacteristic("Fuel").Value, (double[,])empty.GetCharacteristic("Fuel").Value);
        Assert.Equal(source.GetCharacteristic("Fuel").GetAxes(), empty.GetCharacteristic("Fuel").GetAxes());
        Assert.False(source.CopyCharacteristicTo("Nope", target, out isEqual, false));
    }

    [Fact]
    public void TuneIsReadFromTheEcuAndAValueWrittenLive()
    {
        byte[] image = new byte[256];
        System.BitConverter.GetBytes(12.25f).CopyTo(image, 0x10);
        for (int i = 0; i < 6; i++)
        {
            System.BitConverter.GetBytes((ushort)(100 + i)).CopyTo(image, 0x20 + 2 * i);
        }
        image[0x40] = 8;
        image[0x41] = 40;
        image[0x48] = 20;
        image[0x49] = 50;
        image[0x4A] = 80;
        using var ecu = new EcuStandIn.EcuStandIn(Base, image);
        ecu.Start(0);
        Tune tune = new Tune(WriteTune("live", ecu.Port), false);
        try
        {
            Assert.Equal(EcuErrors.EcuError.Success, Send(tune, new EcuRequest(EcuRequest.EcuCommand.ConnectWithRetries, null)).Result);
            Assert.True(tune.IsConnected());
            Assert.Equal(Tune.ConnectionState.Connected, tune.State);

            Assert.Equal(EcuErrors.EcuError.Success, Send(tune, new EcuRequest(EcuRequest.EcuCommand.ReadEcuSegments, null)).Result);
            Assert.Equal(12.25, (double)tune.GetCharacteristic("Ignition").Value);
            Assert.Equal(10.5, ((double[,])tune.GetCharacteristic("Fuel").Value)[1, 2], 6);
            Assert.Equal(new double[] { 800, 4000 }, tune.GetCharacteristic("Fuel").GetAxes()[0]);
            Assert.False(tune.IsModified());

            tune.SetLiveTuning(true);
            tune.SetLiveTuningActive(true);
            Assert.True(tune.IsLiveTuningActive());
            tune.SetCharacteristicValue("Fuel", new double[,] { { 10, 10.1, 10.2 }, { 10.3, 33.3, 10.5 } }, null, true, true, false);
            // As the main window does: sync until the queued live write is served.
            int tries = 0;
            while (tune.SyncTuneAsync().Result != EcuErrors.EcuError.Success)
            {
                Assert.True(++tries < 50);
            }
            Assert.Equal(333, System.BitConverter.ToUInt16(ecu.Memory, 0x20 + 2 * 4));

            tune.SetCharacteristicValue("Fuel", new double[,] { { 0, 0, 0 }, { 0, 0, 0 } }, null, false, false, false);
            Assert.Equal(EcuErrors.EcuError.Success, Send(tune, new PendingAction(PendingAction.PendingActionKind.Refresh, null)).Result);
            Assert.Equal(33.3, ((double[,])tune.GetCharacteristic("Fuel").Value)[1, 1], 6);
        }
        finally
        {
            tune.Close();
        }
    }

    [Fact]
    public void TuneReadFromTheEcuGoesToANewFileInTheChosenFolder()
    {
        byte[] image = new byte[256];
        System.BitConverter.GetBytes(12.25f).CopyTo(image, 0x10);
        using var ecu = new EcuStandIn.EcuStandIn(Base, image);
        ecu.Start(0);
        string path = WriteTune("read", ecu.Port);
        string target = Directory.CreateDirectory(Path.Combine(folder, "read")).FullName;
        Tune tune = new Tune(path, false);
        try
        {
            Assert.Equal(EcuErrors.EcuError.NotConnectedToEcu, tune.LoadFile(target, true).GetError());
            Assert.Equal(EcuErrors.EcuError.Success, Send(tune, new EcuRequest(EcuRequest.EcuCommand.ConnectToEcu, null)).Result);
            EcuResult result = tune.LoadFile(target, true);
            Assert.Equal(EcuErrors.EcuError.Success, result.GetError());
            Assert.Equal(target, Path.GetDirectoryName(result.GetPath()));
            Assert.Equal(12.25, (double)new Tune(result.GetPath(), true).GetCharacteristic("Ignition").Value);
            Assert.Equal(path, tune.TuneFilePath);
        }
        finally
        {
            tune.Close();
        }
    }

    [Fact]
    public void LiveTuningAskedForStartsFromTheEcuValuesWithoutPassingThroughUpdating()
    {
        using var ecu = new EcuStandIn.EcuStandIn(Base, new byte[256]);
        ecu.Start(0);
        Tune tune = new Tune(WriteTune("toggle", ecu.Port), false);
        try
        {
            Assert.Equal(EcuErrors.EcuError.Success, Send(tune, new EcuRequest(EcuRequest.EcuCommand.ConnectToEcu, null)).Result);
            System.Collections.Concurrent.ConcurrentQueue<Tune.ConnectionState> states = new System.Collections.Concurrent.ConcurrentQueue<Tune.ConnectionState>();
            tune.ConnectionStateChanged += states.Enqueue;
            // As the main window's toggle does: ask for live tuning, then refresh from the ECU.
            tune.SetLiveTuning(true);
            Assert.Equal(EcuErrors.EcuError.Success, Send(tune, new PendingAction(PendingAction.PendingActionKind.Refresh, null)).Result);
            Assert.True(tune.IsLiveTuningActive());
            Assert.Equal(EcuErrors.EcuError.Success, Send(tune, new PendingAction(PendingAction.PendingActionKind.LiveTuning, null)).Result);
            Assert.DoesNotContain(Tune.ConnectionState.Updating, states);
        }
        finally
        {
            tune.Close();
        }
    }

    [Fact]
    public void WholeWriteReportsItsEndSoTheWriteWindowCloses()
    {
        using var ecu = new EcuStandIn.EcuStandIn(Base, new byte[256]);
        ecu.Start(0);
        Tune tune = new Tune(WriteTune("end", ecu.Port), false);
        System.Collections.Concurrent.ConcurrentQueue<string> messages = new System.Collections.Concurrent.ConcurrentQueue<string>();
        System.EventHandler<ProgressEventArgs2> handler = (sender, e) => messages.Enqueue(e.Message);
        ScaleSettings.instance.AddProgressHandler(handler);
        try
        {
            Assert.Equal(EcuErrors.EcuError.Success, Send(tune, new EcuRequest(EcuRequest.EcuCommand.ConnectToEcu, null)).Result);
            Assert.Equal(EcuErrors.EcuError.Success, Send(tune, new PendingAction(PendingAction.PendingActionKind.WriteEntire, null)).Result);
            // TuneWriteWindow closes itself on this status once the operation ends.
            Assert.Contains(StringTable.Get(2070958778), messages);
        }
        finally
        {
            ScaleSettings.instance.RemoveProgressHandler(handler);
            tune.Close();
        }
    }

    [Fact]
    public void RequestOnAClosedConnectionFailsAsNotConnected()
    {
        using var ecu = new EcuStandIn.EcuStandIn(Base, new byte[256]);
        ecu.Start(0);
        Tune tune = new Tune(WriteTune("closed", ecu.Port), false);
        try
        {
            Assert.Equal(EcuErrors.EcuError.NotConnectedToEcu, Send(tune, new EcuRequest(EcuRequest.EcuCommand.ReadEcuSegments, null)).Result);
            Assert.Equal(EcuErrors.EcuError.Success, Send(tune, new EcuRequest(EcuRequest.EcuCommand.ConnectToEcu, null)).Result);
            Assert.Equal(EcuErrors.EcuError.Success, Send(tune, new EcuRequest(EcuRequest.EcuCommand.DisconnectEcu, null)).Result);
            Assert.Equal(Tune.ConnectionState.Disconnected, tune.State);
            Assert.Equal(EcuErrors.EcuError.NotConnectedToEcu, Send(tune, new EcuRequest(EcuRequest.EcuCommand.WriteCharacteristic, null)).Result);
            Assert.Equal(EcuErrors.EcuError.NotConnectedToEcu, Send(tune, new PendingAction(PendingAction.PendingActionKind.WriteEntire, null)).Result);
        }
        finally
        {
            tune.Close();
        }
    }

    [Fact]
    public void TuneWithoutEcuAddressCannotConnect()
    {
        string path = WriteTune("noaddress");
        JsonObject document = JsonNode.Parse(File.ReadAllText(path)).AsObject();
        document["Properties"].AsObject().Remove("EcuAddress");
        File.WriteAllText(path, document.ToJsonString());
        Tune tune = new Tune(path, false);
        try
        {
            Assert.Equal(EcuErrors.EcuError.IncorrectConnectionInfo, Send(tune, new EcuRequest(EcuRequest.EcuCommand.ConnectWithRetries, null)).Result);
            Assert.False(tune.IsConnected());
        }
        finally
        {
            tune.Close();
        }
    }

    [Fact]
    public void UnlockCodeGoesToTheEcuAndOnlyTheEcuOpensTheGate()
    {
        byte[] image = new byte[256];
        System.BitConverter.GetBytes(0x12345678u).CopyTo(image, 0x80);
        using var ecu = new EcuStandIn.EcuStandIn(Base, image);
        ecu.Start(0);
        Tune tune = new Tune(WriteTune("unlock", ecu.Port, 10.0, ("ProductIdAddress", "0x80000080"), ("UnlockCodeAddress", "0x80000090"), ("UnlockStatusAddress", "0x800000A0")), false);
        try
        {
            Assert.Null(tune.GetProductId());
            Assert.False(tune.UnlockVSO());
            Assert.Throws<System.InvalidOperationException>(() => tune.SetUnlockCode("C0DE-42"));

            Assert.Equal(EcuErrors.EcuError.Success, Send(tune, new EcuRequest(EcuRequest.EcuCommand.ConnectToEcu, null)).Result);
            Assert.Equal(0x12345678u, tune.GetProductId());
            tune.SetUnlockCode("C0DE-42");
            Assert.Equal("C0DE-42", System.Text.Encoding.ASCII.GetString(ecu.Memory, 0x90, 7));
            Assert.False(tune.UnlockVSO());
        }
        finally
        {
            tune.Close();
        }
    }

    [Fact]
    public void AccessGatesStayClosedWithoutWhatTheyAskFor()
    {
        Assert.True(EcuAccessChecker.bbeu("1.4.2", "1.10"));
        Assert.False(EcuAccessChecker.bbeu("1.10", "1.4.2"));
        Assert.False(EcuAccessChecker.bbeu(null, "1.0"));
        Assert.False(EcuAccessChecker.bbeu("unknown", "9.9"));
        Assert.True(EcuAccessChecker.bbew("2.1", "2.1"));
        Assert.False(EcuAccessChecker.bbew(string.Empty, string.Empty));

        Tune tune = new Tune(WriteTune("gates"), true);
        Assert.False(EcuAccessChecker.HasCapability(tune.GetEcuCapabilities(tune.GetActiveEcuId(false)), "AdvancedUsdt"));
        Assert.True(tune.IsIxroTecTune());
        Assert.False(new Tune(string.Empty, true).IsIxroTecTune());
    }

    [Fact]
    public void ModuleHeaderIsReadFromTheEcuAndItsVersionGated()
    {
        byte[] image = new byte[512];
        byte[] record = new byte[256];
        record[8 + 9] = 2;
        record[8 + 10] = 4;
        record[8 + 12] = 7;
        System.Text.Encoding.ASCII.GetBytes("Main").CopyTo(record, 8 + 15);
        record.CopyTo(image, 0x100);
        using var ecu = new EcuStandIn.EcuStandIn(Base, image);
        ecu.Start(0);
        Tune tune = new Tune(WriteTune("modules", ecu.Port, 10.0, ("Module3Address", "0x80000100"), ("ModuleHeader", System.Convert.ToBase64String(record))), false);
        try
        {
            Assert.Null(tune.blrk(true));
            // The tune's own version, as the newer-tune notice and the tune selection read it
            // from a tune that isn't connected.
            Assert.Equal("2.4.7", tune.aasi(tune.blrk(false)));
            Assert.Equal(EcuErrors.EcuError.Success, Send(tune, new EcuRequest(EcuRequest.EcuCommand.ConnectToEcu, null)).Result);
            MeasurementQueries.MeasurementResult module = tune.blrk(true);
            Assert.Equal("Main", module.angn().bmwj());
            Assert.True(EcuAccessChecker.bbeu(tune.aasi(module), "2.5"));
            Assert.Null(tune.blrt(false));
        }
        finally
        {
            tune.Close();
        }
    }

    [Fact]
    public void TableIsEditedInTheUnitItIsShownIn()
    {
        UnitDefinition kpa = UnitConverter.Parse(StringTable.vqk(2070991055), false);
        UnitDefinition psi = UnitConverter.Parse(StringTable.vqk(2070991067), false);
        string path = WriteTune("units");
        JsonObject document = JsonNode.Parse(File.ReadAllText(path)).AsObject();
        document["Characteristics"][1]["Unit"] = StringTable.vqk(2070991055);
        File.WriteAllText(path, document.ToJsonString());
        Tune tune = new Tune(path, true);

        double[,] shown = new double[2, 3];
        shown[1, 2] = UnitConverter.ConvertValue(100.0, kpa, psi);
        Assert.Equal(EcuErrors.EcuError.Success, ChartHelper.WriteValues("Fuel", shown, psi, tune));
        Assert.Equal(100.0, ((double[,])tune.GetCharacteristic("Fuel").Value)[1, 2], 6);

        Assert.Equal(EcuErrors.EcuError.Success, ChartHelper.SetValue("Fuel", 0, 1, UnitConverter.ConvertValue(50.0, kpa, psi), psi, true, tune));
        Assert.True(ChartHelper.GetData("Fuel", kpa, null, null, out double[,] values, out double[][] axes, tune));
        Assert.Equal(50.0, values[0, 1], 6);
        Assert.Equal(100.0, values[1, 2], 6);
        Assert.Equal(new double[] { 10, 20 }, axes[0]);

        Assert.Equal(2, tune.GetUndoCount());
        tune.Undo();
        Assert.Equal(0.0, ((double[,])tune.GetCharacteristic("Fuel").Value)[0, 1], 6);
        Assert.True(ChartHelper.ReadReferenceValues("Fuel", kpa, null, null, out double[,] reference, out _, tune));
        Assert.Equal(6.0, reference[1, 2]);
    }
    [Fact]
    public void TuneSavedAsGoesToTheNewFileAndLeavesTheOldOne()
    {
        string path = WriteTune("first");
        Tune tune = new Tune(path, true);
        tune.SetCharacteristicValue("Ignition", 12.0, null, true, true, false);
        string copy = Path.Combine(folder, "copy.tune");
        // As SaveDataToFile does with the path the save dialog gave.
        Assert.Equal(EcuErrors.EcuError.Success, tune.blrd(copy));
        Assert.False(tune.IsModified());
        Assert.Equal(12.0, (double)new Tune(copy, true).GetCharacteristic("Ignition").Value);
        Assert.Equal(10.0, (double)new Tune(path, true).GetCharacteristic("Ignition").Value);
    }

    [Fact]
    public void ComparisonTuneIsShownBesideTheOpenTuneAndAFileOfAnotherKindIsRefused()
    {
        Tune open = new Tune(WriteTune("open"), true);
        // As OpenComparisonTune_Click opens it; UpdateControlStates then enables Close comparison.
        Tune comparison = new Tune(WriteTune("comparison", ignition: 12.0), true);
        Assert.True(comparison.IsLoaded() && comparison.IsIxroTecTune());
        string plain = Path.Combine(folder, "plain.tune");
        File.WriteAllText(plain, File.ReadAllText(WriteTune("plain")).Replace("\"Format\":\"Default\",", string.Empty));
        Assert.False(new Tune(plain, true).IsLoaded());

        // The comparison and difference views read both tunes' tables.
        Assert.True(ChartHelper.ReadValues("Ignition", null, null, null, out double[,] compared, out _, comparison));
        Assert.True(ChartHelper.ReadValues("Ignition", null, null, null, out double[,] current, out _, open));
        Assert.Equal(-2.0, current[0, 0] - compared[0, 0]);
    }

    [Fact]
    public void ComparedMapIsFoundChangedAndMergedIntoTheOpenTune()
    {
        Tune open = new Tune(WriteTune("open"), true);
        Tune compared = new Tune(WriteTune("compared"), true);
        compared.SetCharacteristicValue("Fuel", new double[,] { { 1, 2, 3 }, { 4, 8, 6 } }, null, false, false, false);
        // As TuneComparisonWindow does: the result starts as the open tune's values, the tunes
        // are compared, the compared map is applied to the result, and Finish copies it back.
        Tune result = new Tune(open.TuneFilePath, true);
        foreach (var entry in open.GetCharacteristicEntries())
        {
            open.CopyCharacteristicTo(entry.Key, result, out _, true);
        }
        Characteristic2 fuel = open.FindCharacteristic("Fuel");
        Assert.False(Tune.ValuesEqual(fuel.Value, compared.FindCharacteristic("Fuel").Value) && Tune.AxesEqual(fuel.GetAxes(), compared.FindCharacteristic("Fuel").GetAxes()));
        Assert.True(Tune.ValuesEqual(open.FindCharacteristic("Ignition").Value, compared.FindCharacteristic("Ignition").Value));
        // The compare window marks the map Changed; the parameter browser colours Modified.
        Assert.Equal(App.Charting.DiffStatus.Changed, App.Charting.DiffStatus.Modified);
        compared.CopyCharacteristicTo("Fuel", result, out _, false);
        result.CopyCharacteristicTo("Fuel", open, out _, false);
        Assert.Equal(8.0, ((double[,])open.GetCharacteristic("Fuel").Value)[1, 1]);
        Assert.True(open.IsModified());
    }

    [Fact]
    public void NewerTuneIsNoticedAndTheUpgradeIsItCarryingTheOlderTunesValues()
    {
        // A fresh preferences file lets OnLoadedAsync show the newer-tune notice; answering it
        // turns the notice off for good.
        AppPaths.RootFolder = folder;
        File.WriteAllText(AppPaths.GetUserPreferencesFile(), "{}");
        UserPreferencesManager preferences = new UserPreferencesManager(AppPaths.GetUserPreferencesFile());
        Assert.False(preferences.DoNotNotifyAboutNewTune);
        preferences.SetDoNotNotifyAboutNewTune(true);
        Assert.True(new UserPreferencesManager(AppPaths.GetUserPreferencesFile()).DoNotNotifyAboutNewTune);

        Tune current = new Tune(WriteTune("older", ignition: 14.5), true);
        string newer = WriteTune("newer", 0, 10.0, ("Version", "1.3.0"));
        JsonObject document = JsonNode.Parse(File.ReadAllText(newer)).AsObject();
        document["Characteristics"].AsArray().Add(new JsonObject { ["Name"] = "Boost", ["Address"] = Base + 0x30, ["DataType"] = "FLOAT32_IEEE", ["Value"] = 1.5 });
        document["Measurements"].AsArray().Add(new JsonObject { ["Name"] = "Lambda" });
        File.WriteAllText(newer, document.ToJsonString());
        Tune pending = new Tune(newer, true);
        // As ApplyTuneUpdate does.
        Tune upgraded = new Tune(pending.TuneFilePath, false);
        try
        {
            foreach (var characteristic in current.GetCharacteristics())
            {
                current.CopyCharacteristicTo(characteristic.Key, upgraded, out _, false);
            }
            Assert.Equal("1.3.0", upgraded.FormatVersion(upgraded.GetVersion(false)));
            Assert.Equal(14.5, (double)upgraded.GetCharacteristic("Ignition").Value);
            Assert.Equal(1.5, (double)upgraded.GetCharacteristic("Boost").Value);
            Assert.NotNull(upgraded.FindMeasurement("Lambda"));
            Assert.True(upgraded.IsModified());
            Assert.Equal(EcuErrors.EcuError.Success, upgraded.Save());
        }
        finally
        {
            upgraded.Close();
        }
    }
}
