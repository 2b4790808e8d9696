using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using App.Charting;
using IxroTec.Models.CanConfiguration;
using IxroTec.Models.CanConfiguration.Enums;
using Xunit;

namespace Program.Tests;

/// <summary>
/// The CAN configuration: checked by CanConfigValidator and turned into the image the
/// tune writes to the control unit (Tune.ConfigBlocks writes config.ToFlash(config.GetValidInstances())).
/// </summary>
[Collection("Window tune")]
public class CanConfigurationTests : System.IDisposable
{
    private readonly string folder = Directory.CreateTempSubdirectory("can-tests").FullName;

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// Opens a tune with two measurements and makes it the main window's tune, as the window does
    /// when it opens one (its SetTune).
    /// </summary>
    private Tune OpenTune(int port = 0, string features = "")
    {
        JsonObject document = new JsonObject
        {
            ["Format"] = "Default",
            ["Properties"] = new JsonObject
            {
                ["Name"] = "can", ["Version"] = "1.0.0",
                ["EcuAddress"] = "127.0.0.1", ["EcuPort"] = port.ToString(), ["EcuBus"] = "UDP", ["CanConfigAddress"] = "0x80000100",
                ["AdditionalFeatures"] = features
            },
            ["Measurements"] = new JsonArray { new JsonObject { ["Name"] = "CoolantTemp" }, new JsonObject { ["Name"] = "EngineSpeed" } },
            ["Characteristics"] = new JsonArray()
        };
        string path = Path.Combine(folder, "can.tune");
        File.WriteAllText(path, document.ToJsonString());
        Tune tune = new Tune(path, port == 0);
        typeof(MainWindow2).GetMethod("SetTune", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { tune });
        return tune;
    }

    private static CanConfigInstance Bus(int id, double min, double max)
    {
        CanConfigInstance bus = new CanConfigInstance(id) { SelectedBitRate = 500 };
        CanMessage send = new CanMessage("Dash", "1A0", 8, 20) { Type = MessageType.Output, IsValidToSave = true };
        send.Measurements.Add(new CanConfigMeasurement("EngineSpeed", "Engine speed", "", false, 8, 16, ByteOrder.LittleEndian, UnitSignatureType.Unsigned, 0.5, 0, min, max));
        bus.CanMessages.Add(send);
        return bus;
    }

    private static float Float(byte[] image, int at)
    {
        return System.BitConverter.ToSingle(image.Skip(at).Take(4).Reverse().ToArray(), 0);
    }

    [Fact]
    public void CanConfigurationWrittenFromItsWindowReachesTheEcu()
    {
        using var ecu = new EcuStandIn.EcuStandIn(0x80000000, new byte[0x200]);
        ecu.Start(0);
        Tune tune = OpenTune(ecu.Port);
        try
        {
            System.Threading.Tasks.TaskCompletionSource<EcuRequest> connected = new System.Threading.Tasks.TaskCompletionSource<EcuRequest>();
            tune.SendRequest(new EcuRequest(EcuRequest.EcuCommand.ConnectToEcu, r => connected.SetResult(r)));
            Assert.True(connected.Task.Wait(10000));
            CanConfig config = new CanConfig { Name = "Dash", BufferLength = 64, Cans = new() { Bus(1, 0, 8000) } };
            byte[] image = config.ToFlash(config.GetValidInstances());
            EcuRequest written = null;
            tune.WriteCanConfig(image, r => written = r);
            Assert.Equal(EcuErrors.EcuError.Success, written.Result);
            Assert.Equal(image, ecu.Memory.Skip(0x100).Take(image.Length));
        }
        finally
        {
            tune.Close();
        }
    }

    [Fact]
    public void ValidCanConfigurationBecomesTheFlashImage()
    {
        OpenTune();
        CanConfig config = new CanConfig { Name = "Dash", BufferLength = 64, Cans = new() { Bus(1, 0, 8000) } };

        Assert.True(new CanConfigValidator(false).Validate(config).IsValid);
        byte[] image = config.ToFlash(config.GetValidInstances());

        // The tune lists no Flash32kbCanFeature: the 16K layout, 8 + 8 + 36 bytes.
        Assert.Equal(52, image.Length);
        Assert.Equal(new byte[] { 19, 4, 4, 1, 1, 0, 0, 0 }, image.Take(8));
        // Message header: ID 0x1A0, one measurement, 20 Hz (index 1), length 8 (index 7).
        Assert.Equal(new byte[] { 0x00, 0x00, 0x01, 0xA0, 1, 1, 7, 0 }, image.Skip(8).Take(8));
        // The measurement: the CRC-32 of its name, its tune conversion (none: 1, 0), its place in
        // the tune, then gain, offset, min and max, and the signal layout.
        Assert.Equal(new byte[] { 0x7F, 0x65, 0xE8, 0xC1 }, image.Skip(16).Take(4));
        Assert.Equal(1f, Float(image, 20));
        Assert.Equal(0f, Float(image, 24));
        Assert.Equal(1, image[28]);
        Assert.Equal(0.5f, Float(image, 29));
        Assert.Equal(8000f, Float(image, 41));
        Assert.Equal(new byte[] { 8, 16, 1, 1 }, image.Skip(45).Take(4));

        // At most 32 lambda inputs and measurements for each bit rate: 20 on each of two bit rates
        // pass, the same 40 on one bit rate fail.
        CanConfigInstance slow = Bus(1, 0, 8000), fast = Bus(2, 0, 8000);
        fast.SelectedBitRate = 1000;
        foreach (CanConfigInstance bus in new[] { slow, fast })
            for (int i = 1; i < 20; i++)
                bus.CanMessages[0].Measurements.Add(new CanConfigMeasurement("EngineSpeed", "Engine speed", "", false, 8, 16, ByteOrder.LittleEndian, UnitSignatureType.Unsigned, 0.5, 0, 0, 8000));
        CanConfig twoRates = new CanConfig { Name = "Dash", BufferLength = 64, Cans = new() { slow, fast } };
        Assert.True(new CanConfigValidator(false).Validate(twoRates).IsValid);
        fast.SelectedBitRate = 500;
        Assert.Contains(new CanConfigValidator(false).Validate(twoRates).Errors, e => e.ErrorMessage.EndsWith("Currently its at 40."));
    }

    [Fact]
    public void MessagesOfTheKindsTheMessageDialogOffersReachTheFlashImage()
    {
        OpenTune();
        Assert.Equal(new[] { MessageType.Output, MessageType.LambdaInput }, new CanMessage().Types.Select(t => t.Value));
        Assert.Equal(new[] { "Output", "LambdaInput" }, new CanMessage().Types.Select(t => t.Key));
        // As the dialog makes them (a new message is Standard), with what AddCanMeasurements adds.
        CanMessage sent = new CanMessage("Dash", "1A0", 8, 20) { Type = MessageType.Standard };
        sent.Measurements.Add(new CanConfigMeasurement("EngineSpeed", "EngineSpeed", "", false, 0, 1, ByteOrder.BigEndian, UnitSignatureType.Signed, 1d, 0, 0, 1));
        CanMessage lambda = new CanMessage("Lambda", "2B0", 0, 0, true) { Type = MessageType.Custom };
        lambda.LambdaInputs.Add(new CanLambdaInput("WIDEBAND_2", LambdaInputType.Motec));
        CanConfigInstance bus = new CanConfigInstance(1) { SelectedBitRate = 500 };
        bus.CanMessages.Add(sent);
        bus.CanMessages.Add(lambda);
        CanConfig config = new CanConfig { Name = "Dash", BufferLength = 64, Cans = new() { bus } };

        byte[] image = config.ToFlash(config.GetValidInstances());

        // One send and one receive-or-lambda message: 8 + (8 + 36) + (8 + 24) bytes.
        Assert.Equal(84, image.Length);
        Assert.Equal(new byte[] { 19, 4, 4, 1, 1, 1 }, image.Take(6));
        Assert.Equal(new byte[] { 0x00, 0x00, 0x01, 0xA0, 1 }, image.Skip(8).Take(5));
        Assert.Equal(new byte[] { 0x00, 0x00, 0x02, 0xB0, 1 }, image.Skip(52).Take(5));

        // The 32K layout leaves a disabled message out, with its room: 12 + (12 + 58) bytes.
        OpenTune(features: "Flash32kbCanFeature");
        lambda.IsEnabled = false;
        image = config.ToFlash(config.GetValidInstances());
        Assert.Equal(82, image.Length);
        Assert.Equal(new byte[] { 19, 5, 4, 1, 1, 0 }, image.Take(6));
    }

    [Fact]
    public void SavingTheTuneLeavesNoCanOrLoggingChangesForExitToAskAbout()
    {
        Tune tune = OpenTune();
        tune.ApplyConfig(new CanConfig { Name = "Dash", BufferLength = 64, Cans = new() { Bus(1, 0, 8000) }, HasChanges = true });
        tune.blqc().HasChanges = true;

        Assert.Equal(EcuErrors.EcuError.Success, tune.SaveAs(Path.Combine(folder, "saved.tune")));

        // What the window's exit asks about (HasUnsavedChanges).
        Assert.False(tune.blqr());
        Assert.False(tune.blqb().HasChanges);
        Assert.False(tune.blqc().HasChanges);
    }

    [Fact]
    public void BusWithMinAboveMaxIsRefusedAndLeftOutOfTheImage()
    {
        OpenTune();
        CanConfig config = new CanConfig { Name = "Dash", BufferLength = 64, Cans = new() { Bus(1, 0, 8000), Bus(2, 9000, 100) } };

        var result = new CanConfigValidator(false).Validate(config);

        Assert.False(result.IsValid);
        Assert.Contains(result.Errors, e => e.ErrorMessage.Contains("EngineSpeed Min should always be smaller than Max"));
        Assert.Equal(new[] { 1 }, config.GetValidInstances().Select(c => c.ID));
        byte[] image = config.ToFlash(config.GetValidInstances());
        Assert.Equal(52, image.Length);
        Assert.Equal(1, image[3]);
    }
}
