/// <summary>
/// The control unit's services beyond memory access: throttle calibration, trouble codes, the
/// trigger scope, the stand-alone (on-ECU) data logs and the CAN bus settings. Each is a USER_CMD
/// whose first byte names the service and whose next two bytes (in the control unit's byte order)
/// give the length of its arguments, which go first to the service buffer (the tune's
/// ServiceBufferAddress). The answer carries in bytes 4-7 the length of the result, which the
/// control unit left in the same buffer; a short answer has none. Arguments and results are
/// MSB first, as the windows read them. A failed service gives the control unit's error code.
/// </summary>
public sealed partial class Tune
{
    /// <summary>
    /// The services' USER_CMD sub-commands (1 is the crank/cam offset learn).
    /// </summary>
    private enum EcuService : byte
    {
        StartCalibration = 0x10,
        CalibrationStatus = 0x11,
        CalibrationData = 0x12,
        CheckTpsSweeps = 0x13,
        ResetControl = 0x14,
        StopCalibration = 0x15,
        ReadConfirmedDtcs = 0x20,
        ClearDtcs = 0x21,
        StartScope = 0x30,
        ReadScope = 0x31,
        StopScope = 0x32,
        RestoreIdle = 0x33,
        EnableLogging = 0x40,
        DisableLogging = 0x41,
        LogListStatus = 0x42,
        LogListRead = 0x43,
        LogFileRead = 0x44,
        LogFileErase = 0x45,
        LogFileRename = 0x46,
        ReadCanBusSettings = 0x50
    }

    /// <summary>
    /// Bytes of a log file name in the control unit's log list.
    /// </summary>
    private const int LogFileNameLength = 38;

    private readonly object serviceLock = new object();

    private CalibrationResult RunService(EcuService service, params byte[] arguments)
    {
        DataAdapter adapter = dataAdapter;
        if (adapter == null || !adapter.IsConnected)
        {
            return new CalibrationResult(ResultCode.ERR_RESOURCE_TEMPORARY_NOT_ACCESSIBLE, null);
        }
        uint buffer;
        bool hasBuffer = TryGetAddress("ServiceBufferAddress", out buffer);
        bool msbFirst = adapter.Connection.ByteOrder == App.Charting.ByteOrder2.MSB_FIRST;
        lock (serviceLock)
        {
            if (arguments.Length > 0)
            {
                if (!hasBuffer)
                {
                    return new CalibrationResult(ResultCode.ERR_INVALID_ARGUMENT, null);
                }
                ResultCode written = adapter.Connection.Download(buffer, arguments);
                if (written != ResultCode.OK)
                {
                    return new CalibrationResult(written, null);
                }
            }
            byte[] length = new byte[2];
            if (msbFirst)
            {
                System.Buffers.Binary.BinaryPrimitives.WriteUInt16BigEndian(length, (ushort)arguments.Length);
            }
            else
            {
                System.Buffers.Binary.BinaryPrimitives.WriteUInt16LittleEndian(length, (ushort)arguments.Length);
            }
            byte[] response;
            ResultCode result = adapter.Connection.UserCommand((byte)service, length, out response);
            if (result != ResultCode.OK || response.Length < 8)
            {
                return new CalibrationResult(result, null);
            }
            System.ReadOnlySpan<byte> field = System.MemoryExtensions.AsSpan(response, 4, 4);
            uint size = msbFirst ? System.Buffers.Binary.BinaryPrimitives.ReadUInt32BigEndian(field) : System.Buffers.Binary.BinaryPrimitives.ReadUInt32LittleEndian(field);
            if (size == 0)
            {
                return new CalibrationResult(ResultCode.OK, null);
            }
            if (!hasBuffer)
            {
                return new CalibrationResult(ResultCode.ERR_PROTOCOL_FAILURE, null);
            }
            byte[] data;
            result = adapter.Connection.Upload(buffer, (int)size, out data);
            return new CalibrationResult(result, result == ResultCode.OK ? data : null);
        }
    }

    /// <summary>
    /// value MSB first in width bytes.
    /// </summary>
    private static byte[] Field(long value, int width)
    {
        byte[] bytes = new byte[width];
        for (int i = 0; i < width; i++)
        {
            bytes[i] = (byte)(value >> (8 * (width - 1 - i)));
        }
        return bytes;
    }

    private static byte[] Join(params byte[][] parts)
    {
        System.Collections.Generic.List<byte> joined = new System.Collections.Generic.List<byte>();
        foreach (byte[] part in parts)
        {
            joined.AddRange(part);
        }
        return joined.ToArray();
    }

    // ---- Throttle calibration ----

    /// <summary>
    /// Starts a throttle calibration of the given type (0 drive-by-wire, 1 dual throttle body,
    /// 2 drive-by-cable, 3 the alternate sensors).
    /// </summary>
    public ResultCode aasi(int calibrationType)
    {
        return RunService(EcuService.StartCalibration, (byte)calibrationType).OperationResult();
    }

    /// <summary>
    /// The calibration's state: its first byte is a CalibrationState.
    /// </summary>
    public CalibrationResult blsh()
    {
        return RunService(EcuService.CalibrationStatus);
    }

    /// <summary>
    /// The calibration's outcome: the sweep limits of both sensors, four floats MSB first.
    /// </summary>
    public CalibrationResult blsd()
    {
        return RunService(EcuService.CalibrationData);
    }

    /// <summary>
    /// OK when the sensor sweeps of the manual calibration are valid.
    /// </summary>
    public ResultCode blry()
    {
        return RunService(EcuService.CheckTpsSweeps).OperationResult();
    }

    /// <summary>
    /// Returns the throttle to its default control.
    /// </summary>
    public ResultCode blsc()
    {
        return RunService(EcuService.ResetControl).OperationResult();
    }

    /// <summary>
    /// Stops a running calibration.
    /// </summary>
    public ResultCode blsi()
    {
        return RunService(EcuService.StopCalibration).OperationResult();
    }

    // ---- Trouble codes ----

    /// <summary>
    /// The confirmed trouble codes: records of 2 code bytes and a status byte, and a warm-up byte
    /// unless the control unit is CAN-only.
    /// </summary>
    public CalibrationResult blqz()
    {
        return RunService(EcuService.ReadConfirmedDtcs);
    }

    /// <summary>
    /// Clears the trouble codes; the first byte of the result tells the outcome.
    /// </summary>
    public CalibrationResult blrr()
    {
        return RunService(EcuService.ClearDtcs);
    }

    // ---- Trigger scope ----

    /// <summary>
    /// Starts the trigger scope's recording; ReadResult then gives its records.
    /// </summary>
    public ResultCode PrepareRecording()
    {
        return RunService(EcuService.StartScope).OperationResult();
    }

    /// <summary>
    /// The records the scope took since the last read (5 bytes each); none is an empty payload,
    /// which the scope window's decoder takes as a read without records.
    /// </summary>
    public CalibrationResult ReadResult()
    {
        CalibrationResult records = RunService(EcuService.ReadScope);
        return records.GetCode() == ResultCode.OK && records.GetPayload() == null ? new CalibrationResult(ResultCode.OK, new byte[0]) : records;
    }

    public ResultCode StopCapture()
    {
        return RunService(EcuService.StopScope).OperationResult();
    }

    /// <summary>
    /// Puts the control unit back in its normal mode after the scope.
    /// </summary>
    public ResultCode RestoreIdleMode()
    {
        return RunService(EcuService.RestoreIdle).OperationResult();
    }

    // ---- Stand-alone (on-ECU) data logs ----

    public ResultCode EnableDataLogging()
    {
        return RunService(EcuService.EnableLogging).OperationResult();
    }

    public ResultCode DisableDataLogging()
    {
        return RunService(EcuService.DisableLogging).OperationResult();
    }

    /// <summary>
    /// The log list's status: a status byte (0 fine) and the number of log files (2 bytes).
    /// </summary>
    public CalibrationResult GetErrorLogListStatusCount()
    {
        return RunService(EcuService.LogListStatus);
    }

    /// <summary>
    /// size bytes of the log list from offset (records of file number, time stamp, length, name).
    /// </summary>
    public CalibrationResult GetErrorLogInformation(int size, int offset)
    {
        return RunService(EcuService.LogListRead, Join(Field(offset, 4), Field(size, 4)));
    }

    /// <summary>
    /// Reads a log file of size bytes in pieces of the service buffer's size (the tune's
    /// ServiceBufferSize, else 256). numberWidth is the bytes of the file number in the
    /// control unit's format (2 or 4). A cancel gives ERR_CANCELLED.
    /// </summary>
    public CalibrationResult DownloadDatalogFile(int fileNumber, int size, int numberWidth, System.Threading.CancellationToken cancellationToken)
    {
        uint piece;
        if (!TryGetAddress("ServiceBufferSize", out piece) || piece == 0)
        {
            piece = 256;
        }
        byte[] content = new byte[size];
        int offset = 0;
        while (offset < size)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return new CalibrationResult(ResultCode.ERR_CANCELLED, null);
            }
            int count = (int)System.Math.Min(piece, (uint)(size - offset));
            CalibrationResult part = RunService(EcuService.LogFileRead, Join(Field(fileNumber, numberWidth), Field(offset, 4), Field(count, 4)));
            if (part.OperationResult() != ResultCode.OK)
            {
                return part;
            }
            if (part.OperationResponse() == null || part.OperationResponse().Length != count)
            {
                return new CalibrationResult(ResultCode.ERR_PROTOCOL_FAILURE, null);
            }
            System.Array.Copy(part.OperationResponse(), 0, content, offset, count);
            offset += count;
        }
        return new CalibrationResult(ResultCode.OK, content);
    }

    public CalibrationResult EraseDatalogFile(int fileNumber, int numberWidth)
    {
        return RunService(EcuService.LogFileErase, Field(fileNumber, numberWidth));
    }

    /// <summary>
    /// Gives a log file a new name (at most 38 bytes, padded with zeros).
    /// </summary>
    public CalibrationResult RenameDatalogFile(int fileNumber, string name, int numberWidth)
    {
        byte[] text = System.Text.Encoding.Default.GetBytes(name ?? string.Empty);
        byte[] field = new byte[LogFileNameLength];
        System.Array.Copy(text, field, System.Math.Min(text.Length, field.Length));
        return RunService(EcuService.LogFileRename, Join(Field(fileNumber, numberWidth), field));
    }

    // ---- CAN ----

    /// <summary>
    /// Has the control unit read the settings of its CAN bus.
    /// </summary>
    public ResultCode blqp()
    {
        return RunService(EcuService.ReadCanBusSettings).OperationResult();
    }
}
