using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;

/// <summary>
/// The command channel of an XCP master: opens the transport that the bus type names, sends one
/// command at a time, and takes the positive response or error packet that answers it within the
/// timeout. Event and service packets go to OnNotification, everything else to OnData.
/// </summary>
public abstract class ConnectionBase : IDisposable
{
    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(ConnectionBase));
    private readonly ConnectionHost host;
    private readonly App.Charting.BusType busType;
    private readonly string address;
    private readonly int port;
    private readonly string name;
    private readonly XcpSettings2 protocol;
    private readonly ParameterSnapshot snapshot;
    private MessageHandlerBase transport;
    private ConnectResponse connectResponse;
    private readonly Queue<DecodedPayload> pendingQueue = new Queue<DecodedPayload>();
    private readonly object sendLock = new object();
    private ushort counter;
    private bool restartTimeout;

    protected ConnectionBase(ConnectionHost host, App.Charting.BusType busType, string address, int port, XcpSettings2 settings2, string name)
    {
        this.host = host;
        this.busType = busType;
        this.address = address;
        this.port = port;
        protocol = settings2;
        this.name = name ?? (address + ":" + port);
    }

    protected ConnectionBase(ConnectionHost host, ParameterSnapshot snapshot, XcpSettings2 settings2, string name, App.Charting.BusType busType)
    {
        this.host = host;
        this.snapshot = snapshot;
        protocol = settings2;
        this.name = name;
        this.busType = busType;
    }

    public App.Charting.BusType BusType
    {
        get
        {
            return busType;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }
    }

    public string Address
    {
        get
        {
            return address;
        }
    }

    public int Port
    {
        get
        {
            return port;
        }
    }

    internal bool IsOpen
    {
        get
        {
            return transport != null;
        }
    }

    internal ConnectResponse GetConnectResponse()
    {
        return connectResponse;
    }

    internal void SetConnectResponse(ConnectResponse response)
    {
        connectResponse = response;
    }

    /// <summary>
    /// Received answers not yet taken by a command. Lock it before use.
    /// </summary>
    internal Queue<DecodedPayload> GetPendingQueue()
    {
        return pendingQueue;
    }

    /// <summary>
    /// Multi-byte fields are swapped when the control unit's order (bit 0 of the connect
    /// response's communication mode: MSB first) differs from the host's.
    /// </summary>
    internal bool SwapBytes
    {
        get
        {
            if (connectResponse == null)
            {
                return false;
            }
            bool msbFirst = ((byte)connectResponse.CommMode & 1) != 0;
            return msbFirst == BitConverter.IsLittleEndian;
        }
    }

    /// <summary>
    /// Opens UDP or TCP to the address and port given. CAN and USB go through an adapter driver
    /// that this build does not have.
    /// </summary>
    internal void Open()
    {
        if (transport != null)
        {
            return;
        }
        MessageHandlerBase link;
        switch (busType)
        {
            case App.Charting.BusType.UDP:
            case App.Charting.BusType.TCP:
                IPAddress ip;
                if (!IPAddress.TryParse(address, out ip))
                {
                    ip = Dns.GetHostAddresses(address)[0];
                }
                IPEndPoint remote = new IPEndPoint(ip, port);
                IPEndPoint local = new IPEndPoint(ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, 0);
                if (busType == App.Charting.BusType.UDP)
                {
                    link = new UdpEndpoint((DeviceConnection)this, local, remote);
                }
                else
                {
                    link = new TcpEndpoint((DeviceConnection)this, local, remote);
                }
                break;
            default:
                throw new NotSupportedException(busType + " adapter driver is not available");
        }
        link.Open();
        lock (pendingQueue)
        {
            pendingQueue.Clear();
        }
        transport = link;
    }

    internal void Close()
    {
        MessageHandlerBase link = transport;
        transport = null;
        connectResponse = null;
        if (link != null)
        {
            link.Close();
        }
    }

    /// <summary>
    /// A packet from the transport: answers wait in the pending queue for their command.
    /// </summary>
    internal void Receive(DecodedPayload payload)
    {
        if (payload.Data == null || payload.Data.Length == 0)
        {
            return;
        }
        byte pid = payload.Data[0];
        if (pid == (byte)CommandCode2.RES || pid == (byte)CommandCode2.ERR)
        {
            lock (pendingQueue)
            {
                pendingQueue.Enqueue(payload);
                Monitor.PulseAll(pendingQueue);
            }
        }
        else if (pid == (byte)CommandCode2.EV || pid == (byte)CommandCode2.SERV)
        {
            // EV_CMD_PENDING asks the master to wait another timeout for the answer.
            if (pid == (byte)CommandCode2.EV && payload.Data.Length > 1 && payload.Data[1] == (byte)ServiceType.CmdPending)
            {
                lock (pendingQueue)
                {
                    restartTimeout = true;
                    Monitor.PulseAll(pendingQueue);
                }
            }
            OnNotification(payload);
        }
        else
        {
            OnData(payload);
        }
    }

    internal virtual void OnNotification(DecodedPayload payload)
    {
    }

    internal virtual void OnData(DecodedPayload payload)
    {
    }

    /// <summary>
    /// Sends a command (with the bytes of tail after its fields) and waits for its answer. The
    /// answer is OK with the response packet, the control unit's error code, or ERR_TIMEOUT when
    /// nothing came within timeout milliseconds or the link failed.
    /// </summary>
    internal ResultCode Transact(CodePacketBase command, byte[] tail, int timeout, out byte[] response)
    {
        response = null;
        lock (sendLock)
        {
            MessageHandlerBase link = transport;
            if (link == null)
            {
                return ResultCode.ERR_TIMEOUT;
            }
            byte[] head = command.ToBytes(SwapBytes);
            byte[] packet = head;
            if (tail != null && tail.Length > 0)
            {
                packet = new byte[head.Length + tail.Length];
                Array.Copy(head, packet, head.Length);
                Array.Copy(tail, 0, packet, head.Length, tail.Length);
            }
            lock (pendingQueue)
            {
                pendingQueue.Clear();
                restartTimeout = false;
            }
            try
            {
                link.Send(counter++, packet);
            }
            catch (Exception ex)
            {
                log.Warn("Sending " + command.Code + " failed", ex);
                return ResultCode.ERR_TIMEOUT;
            }
            DecodedPayload answer = null;
            lock (pendingQueue)
            {
                DateTime deadline = DateTime.UtcNow.AddMilliseconds(timeout);
                while (pendingQueue.Count == 0)
                {
                    if (restartTimeout)
                    {
                        restartTimeout = false;
                        deadline = DateTime.UtcNow.AddMilliseconds(timeout);
                    }
                    TimeSpan left = deadline - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                    {
                        break;
                    }
                    Monitor.Wait(pendingQueue, left);
                }
                if (pendingQueue.Count > 0)
                {
                    answer = pendingQueue.Dequeue();
                }
            }
            if (answer == null)
            {
                log.Warn(command.Code + " timed out");
                return ResultCode.ERR_TIMEOUT;
            }
            response = answer.Data;
            if (answer.Data[0] == (byte)CommandCode2.RES)
            {
                return ResultCode.OK;
            }
            if (answer.Data.Length < 2)
            {
                return ResultCode.ERR_PROTOCOL_FAILURE;
            }
            return (ResultCode)answer.Data[1];
        }
    }

    public virtual void Dispose()
    {
        Close();
        DeviceConnection connection = this as DeviceConnection;
        if (connection != null)
        {
            CodeTable2.Unregister(connection);
        }
    }
}
