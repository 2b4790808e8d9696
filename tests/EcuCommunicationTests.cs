using System.Linq;
using App.Charting;
using Xunit;

namespace Program.Tests;

/// <summary>
/// The XCP master (DeviceConnection) over UDP and TCP against the ECU stand-in.
/// </summary>
public class EcuCommunicationTests
{
    private const uint Base = 0x80000000;

    private static byte[] Image()
    {
        return Enumerable.Range(0, 256).Select(i => (byte)(i * 7 + 3)).ToArray();
    }

    private static DeviceConnection Master(BusType bus, int port, int timeout = 1000, int retries = 3)
    {
        return new DeviceConnection(null, bus, "127.0.0.1", port, new XcpSettings2(), new XcpSettings { Timeout = timeout, Retries = retries }, null);
    }

    private static EcuErrors.EcuError Run(DeviceConnection master, EcuRequest.EcuCommand command, uint address = 0, byte[] data = null)
    {
        EcuRequest done = null;
        EcuRequest request = new EcuRequest(command, r => done = r);
        master.Execute(request, address, data);
        Assert.Same(request, done);
        return request.Result;
    }

    [Fact]
    public void ConnectReadWriteAndReadBackOverUdp()
    {
        using var ecu = new EcuStandIn.EcuStandIn(Base, Image());
        ecu.Start(0);
        using DeviceConnection master = Master(BusType.UDP, ecu.Port);

        Assert.Equal(EcuErrors.EcuError.Success, Run(master, EcuRequest.EcuCommand.ConnectWithRetries));
        Assert.Equal(App.Charting.ByteOrder2.MSB_LAST, master.ByteOrder);

        // 20 bytes take three UPLOADs of at most MAX_CTO - 1 = 7 bytes.
        Assert.Equal(ResultCode.OK, master.Upload(Base + 0x10, 20, out byte[] block));
        Assert.Equal(Image().Skip(0x10).Take(20), block);

        byte[] written = Enumerable.Range(0, 13).Select(i => (byte)(0xA0 + i)).ToArray();
        Assert.Equal(EcuErrors.EcuError.Success, Run(master, EcuRequest.EcuCommand.WriteCharacteristic, Base + 0x40, written));
        Assert.Equal(EcuErrors.EcuError.Success, Run(master, EcuRequest.EcuCommand.ReadEcuSegments));
        byte[] segment = master.Segments[Base];
        Assert.Equal(256, segment.Length);
        Assert.Equal(written, segment.Skip(0x40).Take(13));
        Assert.Equal(Image().Take(0x40), segment.Take(0x40));

        Assert.Equal(EcuErrors.EcuError.Success, Run(master, EcuRequest.EcuCommand.DisconnectEcu));
        Assert.False(master.IsConnected);
    }

    [Fact]
    public void MsbFirstControlUnitGetsAddressesAndValuesInItsOrderOverTcp()
    {
        using var ecu = new EcuStandIn.EcuStandIn(Base, Image()) { MsbFirst = true };
        ecu.Start(0);
        using DeviceConnection master = Master(BusType.TCP, ecu.Port);

        Assert.Equal(ResultCode.OK, master.Connect());
        Assert.Equal(App.Charting.ByteOrder2.MSB_FIRST, master.ByteOrder);
        Assert.Equal(ResultCode.OK, master.Download(Base + 0x80, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }));
        Assert.Equal(ResultCode.OK, master.Upload(Base + 0x7E, 12, out byte[] block));
        Assert.Equal(new byte[] { Image()[0x7E], Image()[0x7F], 1, 2, 3, 4, 5, 6, 7, 8, 9, Image()[0x89] }, block);

        master.MeasurementAddresses.Add(new(Base + 0x81, 2));
        Assert.Equal(EcuErrors.EcuError.Success, Run(master, EcuRequest.EcuCommand.ReadMeasurements));
        Assert.Equal(new byte[] { 2, 3 }, master.MeasurementValues[Base + 0x81]);
    }

    [Fact]
    public void EcuErrorResponseReachesTheCallerAsItsCode()
    {
        using var ecu = new EcuStandIn.EcuStandIn(Base, Image());
        ecu.Start(0);
        ConnectionEventArgs failure = null;
        using var master = new DeviceConnection(null, BusType.UDP, "127.0.0.1", ecu.Port, new XcpSettings2(), new XcpSettings(), null,
            connection: (sender, e) => failure = e);

        Assert.Equal(EcuErrors.EcuError.NotConnectedToEcu, Run(master, EcuRequest.EcuCommand.ReadEcuSegments));
        Assert.Equal(ResultCode.OK, master.Connect());

        Assert.Equal(ResultCode.ERR_ACCESS_DENIED, master.Upload(Base + 0x1000, 4, out byte[] data));
        Assert.Null(data);
        Assert.Equal(ResultCode.ERR_ACCESS_DENIED, failure.Result);
        Assert.Equal(CommandCode.Upload, failure.Command);
        Assert.Equal(EcuErrors.EcuError.WriteMemoryFailed, Run(master, EcuRequest.EcuCommand.WriteAxis, Base + 0xFE, new byte[] { 1, 2, 3 }));
        Assert.Equal(Image(), ecu.Memory);
    }

    [Fact]
    public void SilentEcuTimesOut()
    {
        using var ecu = new EcuStandIn.EcuStandIn(Base, Image()) { Silent = true };
        ecu.Start(0);
        using DeviceConnection master = Master(BusType.UDP, ecu.Port, timeout: 200, retries: 2);

        Assert.Equal(EcuErrors.EcuError.FailedConnectingToEcu, Run(master, EcuRequest.EcuCommand.ConnectWithRetries));
        Assert.False(master.IsConnected);

        ecu.Silent = false;
        Assert.Equal(ResultCode.OK, master.Connect());
        ecu.Silent = true;
        Assert.Equal(ResultCode.ERR_TIMEOUT, master.Upload(Base, 4, out _));
    }

    [Fact]
    public void FailedConnectShowsItsErrorMessage()
    {
        using var ecu = new EcuStandIn.EcuStandIn(Base, Image()) { Silent = true };
        ecu.Start(0);
        using DeviceConnection master = Master(BusType.UDP, ecu.Port, timeout: 100, retries: 1);
        EcuRequest request = new EcuRequest(EcuRequest.EcuCommand.ConnectWithRetries, null);
        master.Execute(request);
        // The main window's failure box shows the request's text.
        Assert.Equal(EcuErrors.MessagesByCode[EcuErrors.EcuError.FailedConnectingToEcu], request.ToString());
    }

    [Fact]
    public void ProtectedEcuIsUnlockedWithSeedAndKeyOrRefused()
    {
        static byte[] Key(byte[] seed) => seed.Select(b => (byte)(b ^ 0x5A)).Reverse().ToArray();
        using var ecu = new EcuStandIn.EcuStandIn(Base, Image()) { ProtectedResources = 0x01, ComputeKey = (resource, seed) => Key(seed) };
        ecu.Start(0);

        using (DeviceConnection master = Master(BusType.UDP, ecu.Port))
        {
            Assert.Equal(EcuErrors.EcuError.SeedKeyUnlockFail, Run(master, EcuRequest.EcuCommand.ConnectWithRetries));
            master.KeyFromSeed = (resource, seed) => seed;
            Assert.Equal(EcuErrors.EcuError.SeedKeyUnlockFail, Run(master, EcuRequest.EcuCommand.ConnectToEcu));
            master.KeyFromSeed = (resource, seed) => resource == bravelia.Comm.XCP.ResourceType.CAL_PAG ? Key(seed) : null;
            Assert.Equal(EcuErrors.EcuError.Success, Run(master, EcuRequest.EcuCommand.ConnectToEcu));
            Assert.Equal(ResultCode.OK, master.Upload(Base, 4, out byte[] data));
            Assert.Equal(Image().Take(4), data);
        }
    }

    [Fact]
    public void ProgramRebootAndCrankCamOffsetRequestsReachTheEcu()
    {
        using var ecu = new EcuStandIn.EcuStandIn(Base, Image());
        ecu.Start(0);
        using DeviceConnection master = Master(BusType.UDP, ecu.Port);

        Assert.Equal(EcuErrors.EcuError.Success, Run(master, EcuRequest.EcuCommand.ConnectToEcu));
        Assert.Equal(EcuErrors.EcuError.Success, Run(master, EcuRequest.EcuCommand.StartCrankCamOffsetOperation));
        Assert.Equal(1, ecu.UserCommandCount);

        byte[] firmware = Enumerable.Range(0, 40).Select(i => (byte)(255 - i)).ToArray();
        Assert.Equal(EcuErrors.EcuError.Success, Run(master, EcuRequest.EcuCommand.ProgramEcu, Base + 0x20, firmware));
        Assert.Equal(1, ecu.ResetCount);
        Assert.False(master.IsConnected);
        Assert.Equal(firmware, ecu.Memory.Skip(0x20).Take(40));

        Assert.Equal(EcuErrors.EcuError.NotConnectedToEcu, Run(master, EcuRequest.EcuCommand.RebootEcu));
        Assert.Equal(EcuErrors.EcuError.Success, Run(master, EcuRequest.EcuCommand.ReconnectToEcu));
        Assert.Equal(EcuErrors.EcuError.Success, Run(master, EcuRequest.EcuCommand.RebootEcu));
        Assert.Equal(2, ecu.ResetCount);
    }

    [Fact]
    public void AccumulatorSplitsTheStreamIntoFramesWhateverTheChunks()
    {
        byte[] stream = ByteAccumulator.Frame(7, new byte[] { 0xFF, 1, 2 }).Concat(ByteAccumulator.Frame(8, new byte[] { 0xFE, 0x24 })).ToArray();
        var accumulator = new ByteAccumulator(4);

        accumulator.Append(stream, 0, 5);
        Assert.False(accumulator.TryTake(out _, out _));
        accumulator.Append(stream, 5, stream.Length - 5);
        Assert.True(accumulator.TryTake(out ushort first, out byte[] packet));
        Assert.Equal((ushort)7, first);
        Assert.Equal(new byte[] { 0xFF, 1, 2 }, packet);
        Assert.True(accumulator.TryTake(out ushort second, out packet));
        Assert.Equal((ushort)8, second);
        Assert.Equal(new byte[] { 0xFE, 0x24 }, packet);
        Assert.False(accumulator.TryTake(out _, out _));
    }

    [Fact]
    public void AbsentSeedAndKeyLibraryIsReportedAsNotLoaded()
    {
        var error = Assert.Throws<System.ArgumentException>(() => new NativeBindings(BindingType.None, "/nonexistent/seedkey.dll"));
        Assert.Contains("/nonexistent/seedkey.dll", error.Message);
    }
}
