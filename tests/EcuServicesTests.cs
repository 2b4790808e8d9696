using System.Buffers.Binary;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Program.Tests;

/// <summary>
/// The control unit's services that the tool windows use through the tune: trouble codes,
/// throttle calibration, trigger scope and the stand-alone log files, against the ECU stand-in.
/// </summary>
public class EcuServicesTests : System.IDisposable
{
    private const uint Base = 0x80000000;

    private readonly string folder = Directory.CreateTempSubdirectory("service-tests").FullName;

    private readonly EcuStandIn.EcuStandIn ecu = new EcuStandIn.EcuStandIn(Base, new byte[0x1000]) { ServiceBuffer = Base + 0x800 };

    public void Dispose()
    {
        ecu.Dispose();
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// A connected tune with a throttle sensor curve (2 points) on its voltage axis.
    /// </summary>
    private Tune Connect()
    {
        ecu.Start(0);
        JsonObject document = new JsonObject
        {
            ["Format"] = "Default",
            ["Properties"] = new JsonObject
            {
                ["Name"] = "services",
                ["Version"] = "1.0",
                ["EcuAddress"] = "127.0.0.1",
                ["EcuPort"] = ecu.Port.ToString(),
                ["EcuBus"] = "UDP",
                ["ServiceBufferAddress"] = "0x80000800",
                ["ServiceBufferSize"] = "256",
                ["LogConfigAddress"] = "0x80000400",
                ["CanConfigAddress"] = "0x80000300"
            },
            ["Axes"] = new JsonArray
            {
                new JsonObject { ["Name"] = "Tps1Voltage", ["Address"] = Base + 0x10, ["DataType"] = "FLOAT32_IEEE", ["Values"] = new JsonArray { 1.0, 4.0 } }
            },
            ["Characteristics"] = new JsonArray
            {
                new JsonObject
                {
                    ["Name"] = "Tps1", ["Address"] = Base + 0x20, ["DataType"] = "FLOAT32_IEEE",
                    ["AxisNames"] = new JsonArray { "Tps1Voltage" }, ["Value"] = new JsonArray { 0.0, 100.0 }
                }
            }
        };
        string path = Path.Combine(folder, "services.tune");
        File.WriteAllText(path, document.ToJsonString());
        Tune tune = new Tune(path, false);
        Assert.Equal(EcuErrors.EcuError.Success, Send(tune, EcuRequest.EcuCommand.ConnectToEcu));
        return tune;
    }

    private static EcuErrors.EcuError Send(Tune tune, EcuRequest.EcuCommand command)
    {
        return Send(tune, callback => new EcuRequest(command, callback));
    }

    private static EcuErrors.EcuError Send(Tune tune, System.Func<EcuRequest.EcuCallback, EcuRequest> request)
    {
        TaskCompletionSource<EcuRequest> done = new TaskCompletionSource<EcuRequest>();
        tune.SendRequest(request(r => done.SetResult(r)));
        Assert.True(done.Task.Wait(10000));
        return done.Task.Result.Result;
    }

    [Fact]
    public void ConfirmedTroubleCodesAreReadThenCleared()
    {
        Assert.Equal(ResultCode.ERR_RESOURCE_TEMPORARY_NOT_ACCESSIBLE, new Tune(string.Empty, false).blqz().OperationResult());
        ecu.ConfirmedDtcs.Add(new byte[] { 0x03, 0x00, 0x08, 0x01 });
        ecu.ConfirmedDtcs.Add(new byte[] { 0xC1, 0x00, 0x04, 0x00 });
        Tune tune = Connect();
        try
        {
            CalibrationResult read = tune.blqz();
            Assert.Equal(ResultCode.OK, read.OperationResult());
            Assert.Equal(new byte[] { 0x03, 0x00, 0x08, 0x01, 0xC1, 0x00, 0x04, 0x00 }, read.OperationResponse());
            // As the DTC window names the first code and shows its description from the file beside the program.
            int[] bits = App.Charting.Codec.rem(read.OperationResponse()[..2]);
            string code = App.Charting.Codec.bkqc(bits[..2]) + App.Charting.Codec.rem(bits[2..4]) + App.Charting.Codec.bkqd(bits[4..8]) + App.Charting.Codec.bkqd(bits[8..12]) + App.Charting.Codec.bkqd(bits[12..16]);
            Assert.Equal("Random/Multiple Cylinder Misfire Detected", new NamedEntry(code, DtcOrigin.blbb).Description);

            CalibrationResult cleared = tune.blrr();
            Assert.Equal(new byte[] { 0 }, cleared.OperationResponse());
            Assert.Null(tune.blqz().OperationResponse());
        }
        finally
        {
            tune.Close();
        }
    }

    [Fact]
    public void ThrottleCalibrationLimitsBecomeTheSensorAxis()
    {
        Tune tune = Connect();
        try
        {
            Assert.Equal(ResultCode.ERR_SEQUENCE, tune.blsh().OperationResult());
            Assert.Equal(ResultCode.OK, tune.aasi(0));
            Assert.Equal(0, ecu.CalibrationType);
            byte state;
            do
            {
                CalibrationResult status = tune.blsh();
                Assert.Equal(ResultCode.OK, status.OperationResult());
                state = status.OperationResponse()[0];
            }
            while (state == (byte)App.Charting.CalibrationState.Pending);
            Assert.Equal((byte)App.Charting.CalibrationState.CalibrationSuccessful, state);

            byte[] limits = tune.blsd().OperationResponse();
            Assert.Equal(16, limits.Length);
            double start = BinaryPrimitives.ReadSingleBigEndian(limits.AsSpan(0, 4));
            double end = BinaryPrimitives.ReadSingleBigEndian(limits.AsSpan(4, 4));
            // As the calibration window applies them: the axis ascending, the values flipped to match.
            Assert.Equal(EcuErrors.EcuError.Success, ChartHelper.aixr("Tps1Voltage", new[] { start, end }, null, tune));
            Assert.Equal(EcuErrors.EcuError.Success, ChartHelper.aixr("Tps1", new double[2, 1] { { 100.0 }, { 0.0 } }, null, tune));
            Assert.Equal(new[] { 0.5, 4.5 }, tune.GetAxisValues("Tps1Voltage"));
            Assert.Equal(new[] { 100.0, 0.0 }, (double[])tune.GetParameter("Tps1").Value);
            Assert.Equal(new[] { 0.5, 4.5 }, tune.GetParameter("Tps1").GetAxes()[0]);

            Assert.Equal(ResultCode.OK, tune.blry());
            Assert.Equal(ResultCode.OK, tune.blsi());
            Assert.Equal(-1, ecu.CalibrationType);
        }
        finally
        {
            tune.Close();
        }
    }

    [Fact]
    public void TriggerScopeRecordsArriveWhileItRecords()
    {
        Tune tune = Connect();
        try
        {
            Assert.Equal(ResultCode.ERR_SEQUENCE, tune.ReadResult().GetCode());
            Assert.Equal(ResultCode.OK, tune.PrepareRecording());
            Assert.Equal(ResultCode.OK, tune.ReadResult().GetCode());
            ecu.ScopeRecords.Enqueue(new byte[] { 0x80, 0, 0, 0x03, 0xE8 });
            ecu.ScopeRecords.Enqueue(new byte[] { 0x03, 0, 0, 0x00, 0x10 });
            CalibrationResult records = tune.ReadResult();
            Assert.Equal(ResultCode.OK, records.GetCode());
            Assert.Equal(new byte[] { 0x80, 0, 0, 0x03, 0xE8, 0x03, 0, 0, 0x00, 0x10 }, records.GetPayload());
            // An empty read is an empty payload, which the scope window's decoder takes.
            Assert.Empty(tune.ReadResult().GetPayload());

            Assert.Equal(ResultCode.OK, tune.StopCapture());
            Assert.False(ecu.ScopeRunning);
            Assert.Equal(ResultCode.OK, tune.RestoreIdleMode());
        }
        finally
        {
            tune.Close();
        }
    }

    [Fact]
    public void SetupWizardChoiceIsKeptWithTheTuneAndItsCharacteristicWritten()
    {
        Tune tune = Connect();
        try
        {
            // As the wizard's OK does: the pick is kept in the tune, then each characteristic it sets is written.
            tune.SetWizardSelection("Throttle", "Tps1");
            Assert.Equal(EcuErrors.EcuError.Success, tune.Save());
            Assert.Equal("Tps1", new Tune(Path.Combine(folder, "services.tune"), false).GetWizardSelections()["Throttle"]);
            Assert.Equal(EcuErrors.EcuError.Success, Send(tune, callback => new CharacteristicWriteRequest(tune.FindCharacteristic("Tps1"), callback)));
            Assert.Equal(100f, System.BitConverter.ToSingle(ecu.Memory, 0x24));
        }
        finally
        {
            tune.Close();
        }
    }

    [Fact]
    public void TuneSelectionOffersTheLoggingConfigurationATuneFileHolds()
    {
        Tune tune = Connect();
        try
        {
            Assert.False(tune.HasValidStandaloneLoggingConfig());
            IxroTec.Models.EcuLogging.EcuLogConfig config = new IxroTec.Models.EcuLogging.EcuLogConfig();
            config.SelectedMeasurements.Add(new IxroTec.Models.EcuLogging.MeasurementAndFrequency("EngineSpeed", 20, "EngineSpeed", 2));
            tune.ApplyConfig(config);
            Assert.Equal(EcuErrors.EcuError.Success, tune.Save());
            // As the selection dialog reads the tune it loads beside the current one.
            Tune loaded = new Tune(Path.Combine(folder, "services.tune"), false);
            Assert.Equal("services", loaded.blpy());
            Assert.True(loaded.HasValidStandaloneLoggingConfig());
            Assert.Equal("EngineSpeed", loaded.blqc().SelectedMeasurements[0].ParameterName);
        }
        finally
        {
            tune.Close();
        }
    }

    [Fact]
    public void ClearingTheCanConfigurationWithTheTuneLeavesNoRecordAtItsAddress()
    {
        Tune tune = Connect();
        try
        {
            EcuRequest written = null;
            tune.WriteCanConfig(new byte[] { 19, 5, 0, 1 }, r => written = r);
            Assert.Equal(EcuErrors.EcuError.Success, written.Result);
            // As the write window does with "clear CAN configuration" ticked.
            tune.SetClearingCanConfig(true);
            Assert.Equal(EcuErrors.EcuError.Success, Send(tune, callback => new PendingAction(PendingAction.PendingActionKind.WriteEntire, callback)));
            Assert.Equal(0, ecu.Memory[0x300]);
        }
        finally
        {
            tune.Close();
        }
    }

    [Fact]
    public void LogFilesAreListedDownloadedRenamedAndErased()
    {
        byte[] content = Enumerable.Range(0, 600).Select(i => (byte)(i * 13)).ToArray();
        ecu.LogFiles.Add(new EcuStandIn.EcuStandIn.LogFile { Number = 7, Stamp = 0x0102030405060708, Name = "first.sav", Content = content });
        ecu.LogFiles.Add(new EcuStandIn.EcuStandIn.LogFile { Number = 9, Stamp = 1, Name = "second.sav", Content = new byte[] { 1, 2, 3 } });
        Tune tune = Connect();
        try
        {
            Assert.Equal(ResultCode.OK, tune.EnableDataLogging());
            Assert.True(ecu.LoggingEnabled);

            Assert.Equal(new byte[] { 0, 0, 2 }, tune.GetErrorLogListStatusCount().OperationResponse());
            byte[] second = tune.GetErrorLogInformation(54, 54).OperationResponse();
            Assert.Equal(54, second.Length);
            Assert.Equal(9u, BinaryPrimitives.ReadUInt32BigEndian(second));
            Assert.Equal(3u, BinaryPrimitives.ReadUInt32BigEndian(second.AsSpan(12)));
            Assert.Equal("second.sav", System.Text.Encoding.Default.GetString(second, 16, 38).TrimEnd('\0'));

            // 600 bytes come in pieces of the 256-byte service buffer; the 2-byte file number format too.
            CalibrationResult file = tune.DownloadDatalogFile(7, 600, 4, CancellationToken.None);
            Assert.Equal(ResultCode.OK, file.OperationResult());
            Assert.Equal(content, file.OperationResponse());
            Assert.Equal(content, tune.DownloadDatalogFile(7, 600, 2, CancellationToken.None).OperationResponse());
            Assert.Equal(ResultCode.ERR_CANCELLED, tune.DownloadDatalogFile(7, 600, 4, new CancellationToken(true)).OperationResult());
            Assert.Equal(ResultCode.ERR_OUT_OF_RANGE, tune.DownloadDatalogFile(8, 10, 4, CancellationToken.None).OperationResult());

            Assert.Equal(ResultCode.OK, tune.RenameDatalogFile(9, "renamed.sav", 4).OperationResult());
            Assert.Equal("renamed.sav", ecu.LogFiles[1].Name);
            Assert.Equal(ResultCode.OK, tune.EraseDatalogFile(7, 2).OperationResult());
            Assert.Equal(new byte[] { 0, 0, 1 }, tune.GetErrorLogListStatusCount().OperationResponse());

            Assert.Equal(ResultCode.OK, tune.DisableDataLogging());
            Assert.False(ecu.LoggingEnabled);
        }
        finally
        {
            tune.Close();
        }
    }

    [Fact]
    public void LoggingConfigSavedFromTheWindowIsWrittenWithTheTune()
    {
        Tune tune = Connect();
        try
        {
            IxroTec.Models.EcuLogging.EcuLogConfig config = new IxroTec.Models.EcuLogging.EcuLogConfig { HasChanges = true };
            config.SelectedMeasurements.Add(new IxroTec.Models.EcuLogging.MeasurementAndFrequency("EngineSpeed", 20, "EngineSpeed", 2));
            tune.SaveEcuLogConfig(config);
            int tries = 0;
            while (tune.SyncTuneAsync().Result != EcuErrors.EcuError.Success)
            {
                Assert.True(++tries < 50);
            }
            byte[] bytes = config.ToBytes();
            Assert.Equal(bytes, ecu.Memory.Skip(0x400).Take(bytes.Length));
        }
        finally
        {
            tune.Close();
        }
    }

    [Fact]
    public void EmptiedLoggingConfigReachesTheEcuWhichRestarts()
    {
        Tune tune = Connect();
        try
        {
            TaskCompletionSource<EcuRequest> reset = new TaskCompletionSource<EcuRequest>();
            tune.ClearEcuLogConfig(r => reset.SetResult(r));
            Assert.True(reset.Task.Wait(10000));
            Assert.Equal(EcuErrors.EcuError.Success, reset.Task.Result.Result);
            Assert.Equal(1, ecu.ResetCount);
            byte[] empty = new IxroTec.Models.EcuLogging.EcuLogConfig().ToBytes();
            Assert.Equal(empty, ecu.Memory.Skip(0x400).Take(empty.Length));
            Assert.Equal(EcuErrors.EcuError.Success, Send(tune, EcuRequest.EcuCommand.ReconnectToEcu));
        }
        finally
        {
            tune.Close();
        }
    }
}
