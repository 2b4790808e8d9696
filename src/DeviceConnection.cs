public sealed partial class DeviceConnection : ConnectionBase
{
    private bool connected;
    private volatile bool busy;
    private bool initialized;
    private uint sessionId;
    private readonly object syncRoot = new object();
    private System.Collections.Generic.Dictionary<CommandCode, PackedRecordBase> records = new System.Collections.Generic.Dictionary<CommandCode, PackedRecordBase>();
    private int retryCount;
    private int timeoutCount;
    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(DeviceConnection));
    private EventRelay relay;
    private XcpSettings2 settings2;
    private XcpSettings settings;
    private CommandQueue commandQueue;
    public System.Collections.Generic.SortedDictionary<ushort, ServicePair> Channels;
    private System.EventHandler<NotificationEventArgs> notificationHandler;
    private System.EventHandler<ContextEventArgs> contextHandler;
    private System.EventHandler<ChangeEventArgs> changeHandler;
    private System.EventHandler<ConnectionEventArgs> connectionHandler;
    public DeviceConnection(ConnectionHost host, App.Charting.BusType busType, string address, int port, XcpSettings2 settings2, XcpSettings settings, System.EventHandler<NotificationEventArgs> notification, System.EventHandler handler = null, System.EventHandler<ContextEventArgs> context = null, System.EventHandler<ChangeEventArgs> change = null, System.EventHandler<ConnectionEventArgs> connection = null, string name = null) : base(host, busType, address, port, settings2, name)
    {
        // The notification handler is set up only when one is given, and always before the general
        // setup.
        if (notification != null)
        {
            this.Setup(notification);
        }
        this.Setup(settings2, settings, handler, context, change, connection);
        // Registration comes last, so the connection is only registered once it is fully set up.
        CodeTable2.Register(this);
    }
    public DeviceConnection(ConnectionHost host, App.Charting.BusType busType, TargetAddress2 target, ParameterSnapshot snapshot, XcpSettings2 settings2, XcpSettings settings, System.EventHandler handler = null, System.EventHandler<ContextEventArgs> context = null, System.EventHandler<ChangeEventArgs> change = null, System.EventHandler<ConnectionEventArgs> connection = null) : base(host, snapshot, settings2, target.ToString(), busType)
    {
        this.Setup(settings2, settings, handler, context, change, connection);
        CodeTable2.Register(this, target, snapshot);
    }
    public App.Charting.ByteOrder2 ByteOrder
    {
        get
        {
            // Without a connection there is no connect response to read, so NotSet is returned
            // before any access to it.
            if (!connected)
            {
                return App.Charting.ByteOrder2.NotSet;
            }
            // Bit 0 of the connect response's CommMode selects the byte order: set means
            // MSB_FIRST, clear means MSB_LAST.
            if (((byte)GetConnectResponse().CommMode & 1) > 0)
            {
                return App.Charting.ByteOrder2.MSB_FIRST;
            }
            return App.Charting.ByteOrder2.MSB_LAST;
        }
    }
    public string Version
    {
        get
        {
            ConnectResponse response = GetConnectResponse();
            if (connected)
            {
                // The high byte of VersionInfo is the major number and the low byte the minor. For
                // example, 260 (0x0104) gives 1 and 4.
                return string.Format(StringTable.Get(2071397589), response.VersionInfo >> 8, response.VersionInfo & 255);
            }
            return string.Empty;
        }
    }
    public override void Dispose()
    {
        // Handlers are dropped before base disposal, so nothing raised during teardown reaches a
        // subscriber.
        notificationHandler = null;
        contextHandler = null;
        changeHandler = null;
        connectionHandler = null;
        base.Dispose();
        // Other code that touches the pending queue must lock the same object for this clear to be
        // exclusive.
        lock (GetPendingQueue())
        {
            GetPendingQueue().Clear();
        }
    }
    private sealed class DeferredAction
    {
        public int Priority;
        public System.Action Callback;
    }

    private System.EventHandler stateHandler;
    private bool unlockFailed;
    /// <summary>
    /// Sub-command of USER_CMD that starts the crank/cam offset learning in the control unit.
    /// </summary>
    private const byte CrankCamOffsetCommand = 1;

    /// <summary>
    /// Computes the key that unlocks a protected resource from the control unit's seed (the
    /// seed-and-key library). Without it a protected control unit cannot be unlocked.
    /// </summary>
    public System.Func<bravelia.Comm.XCP.ResourceType, byte[], byte[]> KeyFromSeed;

    /// <summary>
    /// The memory segments read by ReadEcuSegments, by start address.
    /// </summary>
    public System.Collections.Generic.SortedDictionary<uint, byte[]> Segments = new System.Collections.Generic.SortedDictionary<uint, byte[]>();

    /// <summary>
    /// The measurements that ReadMeasurements reads (address and size in bytes), and their values.
    /// </summary>
    public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<uint, byte>> MeasurementAddresses = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<uint, byte>>();
    public System.Collections.Generic.Dictionary<uint, byte[]> MeasurementValues = new System.Collections.Generic.Dictionary<uint, byte[]>();

    public bool IsConnected
    {
        get
        {
            return connected;
        }
    }

    private void Setup(System.EventHandler<NotificationEventArgs> notification)
    {
        notificationHandler = notification;
    }

    private void Setup(XcpSettings2 settings2, XcpSettings settings, System.EventHandler handler, System.EventHandler<ContextEventArgs> context, System.EventHandler<ChangeEventArgs> change, System.EventHandler<ConnectionEventArgs> connection)
    {
        this.settings2 = settings2;
        this.settings = settings ?? new XcpSettings();
        stateHandler = handler;
        contextHandler = context;
        changeHandler = change;
        connectionHandler = connection;
        initialized = true;
    }

    internal override void OnNotification(DecodedPayload payload)
    {
        System.EventHandler<NotificationEventArgs> handler = notificationHandler;
        if (handler != null && payload.Data.Length > 1)
        {
            byte[] data = new byte[payload.Data.Length - 2];
            System.Array.Copy(payload.Data, 2, data, 0, data.Length);
            handler(this, new NotificationEventArgs(new NotificationSource((CommandCode2)payload.Data[0], (ServiceType)payload.Data[1], data)));
        }
    }

    /// <summary>
    /// Sends one command and reports a failure through the connection handler.
    /// </summary>
    private ResultCode Send(CodePacketBase command, byte[] tail, out byte[] response)
    {
        ResultCode result = Transact(command, tail, settings.Timeout, out response);
        if (result == ResultCode.OK)
        {
            contextHandler?.Invoke(this, new ContextEventArgs(command.Code));
            return result;
        }
        if (result == ResultCode.ERR_TIMEOUT)
        {
            timeoutCount++;
        }
        log.Warn(command.Code + ": " + result);
        connectionHandler?.Invoke(this, new ConnectionEventArgs(result, command.Code));
        return result;
    }

    private byte MaxCto
    {
        get
        {
            ConnectResponse response = GetConnectResponse();
            return response == null || response.MaxCto < 8 ? (byte)8 : response.MaxCto;
        }
    }

    /// <summary>
    /// CONNECT, then the seed and key for each resource the control unit keeps protected.
    /// </summary>
    public ResultCode Connect()
    {
        lock (syncRoot)
        {
            unlockFailed = false;
            if (connected)
            {
                return ResultCode.OK;
            }
            try
            {
                Open();
            }
            catch (System.Exception ex)
            {
                log.Warn("Opening " + Name + " failed", ex);
                return ResultCode.ERR_RESOURCE_TEMPORARY_NOT_ACCESSIBLE;
            }
            byte[] response;
            ResultCode result = Send(new BytePacket(CommandCode.Connect, 0), null, out response);
            if (result == ResultCode.OK && response.Length < 8)
            {
                result = ResultCode.ERR_PROTOCOL_FAILURE;
            }
            if (result != ResultCode.OK)
            {
                Close();
                return result;
            }
            // The byte order is read from the response's own single-byte mode field.
            ConnectResponse connectResponse = PackedRecordBase.FromBytes<ConnectResponse>(response, 0, false);
            SetConnectResponse(connectResponse);
            if (SwapBytes)
            {
                connectResponse.ReverseByteOrder();
            }
            records[CommandCode.Connect] = connectResponse;
            connected = true;
            result = Unlock();
            if (result != ResultCode.OK)
            {
                unlockFailed = true;
                connected = false;
                Close();
                return result;
            }
            stateHandler?.Invoke(this, System.EventArgs.Empty);
            return ResultCode.OK;
        }
    }

    private ResultCode Unlock()
    {
        byte[] response;
        ResultCode result = Send(new BytePacket(CommandCode.GetStatus, 0), null, out response);
        if (result != ResultCode.OK)
        {
            return result;
        }
        if (response.Length < 6)
        {
            return ResultCode.ERR_PROTOCOL_FAILURE;
        }
        ResourcePacket2 status = PackedRecordBase.FromBytes<ResourcePacket2>(response, 0, SwapBytes);
        records[CommandCode.GetStatus] = status;
        foreach (bravelia.Comm.XCP.ResourceType resource in new[] { bravelia.Comm.XCP.ResourceType.CAL_PAG, bravelia.Comm.XCP.ResourceType.DAQ, bravelia.Comm.XCP.ResourceType.STIM, bravelia.Comm.XCP.ResourceType.PGM })
        {
            if ((status.Resource & resource) == 0)
            {
                continue;
            }
            // GET_SEED mode 0 gives the first part and the seed's length, mode 1 the rest.
            System.Collections.Generic.List<byte> seed = new System.Collections.Generic.List<byte>();
            int total = -1;
            byte mode = 0;
            while (total < 0 || seed.Count < total)
            {
                result = Send(new BytePacket(CommandCode.GetSeed, mode), new byte[] { (byte)resource }, out response);
                if (result != ResultCode.OK)
                {
                    return result;
                }
                if (response.Length < 2)
                {
                    return ResultCode.ERR_PROTOCOL_FAILURE;
                }
                if (total < 0)
                {
                    total = response[1];
                }
                int part = System.Math.Min(response.Length - 2, total - seed.Count);
                if (total > 0 && part <= 0)
                {
                    return ResultCode.ERR_PROTOCOL_FAILURE;
                }
                for (int i = 0; i < part; i++)
                {
                    seed.Add(response[2 + i]);
                }
                mode = 1;
            }
            // A zero-length seed means the resource is already unlocked.
            if (total == 0)
            {
                continue;
            }
            if (KeyFromSeed == null)
            {
                return ResultCode.ERR_ACCESS_LOCKED;
            }
            byte[] key = KeyFromSeed(resource, seed.ToArray());
            if (key == null || key.Length == 0 || key.Length > 255)
            {
                return ResultCode.ERR_ACCESS_LOCKED;
            }
            int offset = 0;
            while (offset < key.Length)
            {
                int remaining = key.Length - offset;
                int count = System.Math.Min(remaining, MaxCto - 2);
                byte[] chunk = new byte[count];
                System.Array.Copy(key, offset, chunk, 0, count);
                result = Send(new BytePacket(CommandCode.Unlock, (byte)remaining), chunk, out response);
                if (result != ResultCode.OK)
                {
                    return result;
                }
                offset += count;
            }
            if (response.Length > 1 && (response[1] & (byte)resource) != 0)
            {
                return ResultCode.ERR_ACCESS_LOCKED;
            }
        }
        return ResultCode.OK;
    }

    public ResultCode Disconnect()
    {
        lock (syncRoot)
        {
            if (!connected)
            {
                Close();
                return ResultCode.OK;
            }
            byte[] response;
            ResultCode result = Send(new BytePacket(CommandCode.Disconnect, 0), null, out response);
            connected = false;
            Close();
            stateHandler?.Invoke(this, System.EventArgs.Empty);
            return result;
        }
    }

    private ResultCode SetMta(uint address)
    {
        byte[] response;
        return Send(new TimedValuePacket(0, address), null, out response);
    }

    /// <summary>
    /// SET_MTA and UPLOADs of at most MAX_CTO - 1 bytes each.
    /// </summary>
    public ResultCode Upload(uint address, int length, out byte[] data)
    {
        lock (syncRoot)
        {
            data = null;
            ResultCode result = SetMta(address);
            if (result != ResultCode.OK)
            {
                return result;
            }
            byte[] buffer = new byte[length];
            int offset = 0;
            while (offset < length)
            {
                int count = System.Math.Min(length - offset, MaxCto - 1);
                byte[] response;
                result = Send(new ByteArgumentPacket((byte)count), null, out response);
                if (result != ResultCode.OK)
                {
                    return result;
                }
                if (response.Length < 1 + count)
                {
                    return ResultCode.ERR_PROTOCOL_FAILURE;
                }
                System.Array.Copy(response, 1, buffer, offset, count);
                offset += count;
            }
            data = buffer;
            return ResultCode.OK;
        }
    }

    /// <summary>
    /// SET_MTA and DOWNLOADs of at most MAX_CTO - 2 bytes each.
    /// </summary>
    public ResultCode Download(uint address, byte[] data)
    {
        lock (syncRoot)
        {
            ResultCode result = SetMta(address);
            int offset = 0;
            while (result == ResultCode.OK && offset < data.Length)
            {
                int count = System.Math.Min(data.Length - offset, MaxCto - 2);
                byte[] chunk = new byte[count];
                System.Array.Copy(data, offset, chunk, 0, count);
                byte[] response;
                result = Send(new BytePacket(CommandCode.Download, (byte)count), chunk, out response);
                offset += count;
            }
            return result;
        }
    }

    /// <summary>
    /// Asks the control unit for its segments (GET_PAG_PROCESSOR_INFO, GET_SEGMENT_INFO) and
    /// uploads each into Segments.
    /// </summary>
    public ResultCode ReadSegments()
    {
        lock (syncRoot)
        {
            byte[] response;
            ResultCode result = Send(new BytePacket(CommandCode.GetPAGProcessorInfo, 0), null, out response);
            if (result != ResultCode.OK)
            {
                return result;
            }
            if (response.Length < 3)
            {
                return ResultCode.ERR_PROTOCOL_FAILURE;
            }
            PagPropertiesPacket processor = PackedRecordBase.FromBytes<PagPropertiesPacket>(response, 0, SwapBytes);
            records[CommandCode.GetPAGProcessorInfo] = processor;
            System.Collections.Generic.SortedDictionary<uint, byte[]> read = new System.Collections.Generic.SortedDictionary<uint, byte[]>();
            for (int segment = 0; segment < processor.Mode; segment++)
            {
                uint[] info = new uint[2];
                for (byte kind = 0; kind < 2; kind++)
                {
                    // Mode 0 gives basic info: 0 the address, 1 the length.
                    result = Send(new BytePacket(CommandCode.GetSegmentInfo, (byte)SegmentInfo.Address), new byte[] { (byte)segment, kind, 0 }, out response);
                    if (result != ResultCode.OK)
                    {
                        return result;
                    }
                    if (response.Length < 8)
                    {
                        return ResultCode.ERR_PROTOCOL_FAILURE;
                    }
                    info[kind] = PackedRecordBase.FromBytes<UIntValuePacket>(response, 0, SwapBytes).Value;
                }
                byte[] data;
                result = Upload(info[0], (int)info[1], out data);
                if (result != ResultCode.OK)
                {
                    return result;
                }
                read[info[0]] = data;
            }
            Segments = read;
            return ResultCode.OK;
        }
    }

    /// <summary>
    /// SHORT_UPLOAD of each address in MeasurementAddresses into MeasurementValues.
    /// </summary>
    public ResultCode ReadMeasurements()
    {
        lock (syncRoot)
        {
            foreach (System.Collections.Generic.KeyValuePair<uint, byte> item in MeasurementAddresses)
            {
                byte[] response;
                ResultCode result = Send(new CountPacket(item.Value, 0, item.Key), null, out response);
                if (result != ResultCode.OK)
                {
                    return result;
                }
                if (response.Length < 1 + item.Value)
                {
                    return ResultCode.ERR_PROTOCOL_FAILURE;
                }
                byte[] value = new byte[item.Value];
                System.Array.Copy(response, 1, value, 0, value.Length);
                lock (MeasurementValues)
                {
                    MeasurementValues[item.Key] = value;
                }
            }
            return ResultCode.OK;
        }
    }

    /// <summary>
    /// The program sequence: PROGRAM_START, PROGRAM_CLEAR of the range, PROGRAMs of the image,
    /// an empty PROGRAM to end it and PROGRAM_RESET.
    /// </summary>
    public ResultCode Program(uint address, byte[] image, out EcuErrors.EcuError step)
    {
        lock (syncRoot)
        {
            byte[] response;
            step = EcuErrors.EcuError.ProgramStartFailed;
            ResultCode result = Send(new BytePacket(CommandCode.ProgramStart, 0), null, out response);
            if (result != ResultCode.OK)
            {
                return result;
            }
            int maxCto = MaxCto;
            if (response.Length >= 4)
            {
                ProgramStartResponse start = PackedRecordBase.FromBytes<ProgramStartResponse>(response, 0, SwapBytes);
                records[CommandCode.ProgramStart] = start;
                if (start.MaxCto >= 8)
                {
                    maxCto = start.MaxCto;
                }
            }
            step = EcuErrors.EcuError.ProgramClearFailed;
            result = SetMta(address);
            if (result == ResultCode.OK)
            {
                byte[] range = System.BitConverter.GetBytes((uint)image.Length);
                if (SwapBytes)
                {
                    System.Array.Reverse(range);
                }
                result = Send(new BytePacket(CommandCode.ProgramClear, 0), new byte[] { 0, 0, range[0], range[1], range[2], range[3] }, out response);
            }
            if (result != ResultCode.OK)
            {
                return result;
            }
            step = EcuErrors.EcuError.EcuProgramFailed;
            result = SetMta(address);
            int offset = 0;
            while (result == ResultCode.OK && offset < image.Length)
            {
                int count = System.Math.Min(image.Length - offset, maxCto - 2);
                byte[] chunk = new byte[count];
                System.Array.Copy(image, offset, chunk, 0, count);
                result = Send(new BytePacket(CommandCode.Program, (byte)count), chunk, out response);
                offset += count;
            }
            if (result == ResultCode.OK)
            {
                result = Send(new BytePacket(CommandCode.Program, 0), null, out response);
            }
            if (result != ResultCode.OK)
            {
                return result;
            }
            step = EcuErrors.EcuError.Success;
            return Reboot();
        }
    }

    /// <summary>
    /// PROGRAM_RESET: the control unit restarts and the session ends.
    /// </summary>
    public ResultCode Reboot()
    {
        lock (syncRoot)
        {
            byte[] response;
            ResultCode result = Send(new BytePacket(CommandCode.ProgramReset, 0), null, out response);
            connected = false;
            Close();
            stateHandler?.Invoke(this, System.EventArgs.Empty);
            return result;
        }
    }

    /// <summary>
    /// USER_CMD with its sub-command and the bytes after it; response is the answer packet.
    /// </summary>
    public ResultCode UserCommand(byte command, byte[] tail, out byte[] response)
    {
        return Send(new BytePacket(CommandCode.UserCmd, command), tail, out response);
    }

    public ResultCode StartCrankCamOffset()
    {
        byte[] response;
        return Send(new BytePacket(CommandCode.UserCmd, CrankCamOffsetCommand), null, out response);
    }

    /// <summary>
    /// Serves a request of the request queue, stores its outcome in request.Result and calls its
    /// callback. address and data are what WriteCharacteristic, WriteAxis and ProgramEcu write.
    /// </summary>
    public EcuErrors.EcuError Execute(EcuRequest request, uint address = 0, byte[] data = null)
    {
        EcuErrors.EcuError error = Serve(request, address, data);
        request.Result = error;
        request.Callback?.Invoke(request);
        return error;
    }

    private EcuErrors.EcuError Serve(EcuRequest request, uint address, byte[] data)
    {
        EcuRequest.EcuCommand command = request.Command;
        switch (command)
        {
            case EcuRequest.EcuCommand.ConnectToEcu:
                if (connected)
                {
                    return EcuErrors.EcuError.AlreadyConnectedToEcu;
                }
                return ConnectError(Connect());
            case EcuRequest.EcuCommand.ConnectWithRetries:
            {
                if (connected)
                {
                    return EcuErrors.EcuError.AlreadyConnectedToEcu;
                }
                ResultCode result = ResultCode.ERR_TIMEOUT;
                int tries = System.Math.Max(1, settings.Retries);
                for (retryCount = 0; retryCount < tries && result != ResultCode.OK; retryCount++)
                {
                    result = Connect();
                    if (unlockFailed)
                    {
                        break;
                    }
                }
                return ConnectError(result);
            }
            case EcuRequest.EcuCommand.ReconnectToEcu:
                Disconnect();
                return ConnectError(Connect());
            case EcuRequest.EcuCommand.DisconnectEcu:
                if (!connected)
                {
                    return EcuErrors.EcuError.NotConnectedToEcu;
                }
                Disconnect();
                return EcuErrors.EcuError.Success;
        }
        if (!connected)
        {
            return EcuErrors.EcuError.NotConnectedToEcu;
        }
        switch (command)
        {
            case EcuRequest.EcuCommand.RebootEcu:
                return Reboot() == ResultCode.OK ? EcuErrors.EcuError.Success : EcuErrors.EcuError.Fail;
            case EcuRequest.EcuCommand.ReadEcuSegments:
                return ReadSegments() == ResultCode.OK ? EcuErrors.EcuError.Success : EcuErrors.EcuError.ReadMemoryFailed;
            case EcuRequest.EcuCommand.ReadMeasurements:
                return ReadMeasurements() == ResultCode.OK ? EcuErrors.EcuError.Success : EcuErrors.EcuError.ReadMemoryFailed;
            case EcuRequest.EcuCommand.WriteCharacteristic:
            case EcuRequest.EcuCommand.WriteAxis:
                if (data == null)
                {
                    return EcuErrors.EcuError.CharacteristicNotFound;
                }
                return Download(address, data) == ResultCode.OK ? EcuErrors.EcuError.Success : EcuErrors.EcuError.WriteMemoryFailed;
            case EcuRequest.EcuCommand.ProgramEcu:
            {
                if (data == null)
                {
                    return EcuErrors.EcuError.FileTypeNotRecognized;
                }
                EcuErrors.EcuError step;
                ResultCode result = Program(address, data, out step);
                if (result == ResultCode.OK)
                {
                    return EcuErrors.EcuError.Success;
                }
                return step == EcuErrors.EcuError.Success ? EcuErrors.EcuError.EcuProgramFailed : step;
            }
            case EcuRequest.EcuCommand.StartCrankCamOffsetOperation:
                return StartCrankCamOffset() == ResultCode.OK ? EcuErrors.EcuError.Success : EcuErrors.EcuError.StartCrankCamOffsetFailed;
        }
        return EcuErrors.EcuError.UnsupportedOperation;
    }

    private EcuErrors.EcuError ConnectError(ResultCode result)
    {
        if (result == ResultCode.OK)
        {
            return EcuErrors.EcuError.Success;
        }
        if (unlockFailed)
        {
            return EcuErrors.EcuError.SeedKeyUnlockFail;
        }
        return EcuErrors.EcuError.FailedConnectingToEcu;
    }
}
