// Stand-in for the engine control unit. The ECU is a device and is not rebuilt: this plain XCP
// slave answers the commands that the program's XCP master sends, from a memory image that it
// holds, over XCP on UDP/IP and TCP/IP on 127.0.0.1. It is not the ECU's firmware.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace EcuStandIn
{
    /// <summary>
    /// A minimal XCP slave: CONNECT, DISCONNECT, GET_STATUS, GET_SEED/UNLOCK, SET_MTA, UPLOAD,
    /// SHORT_UPLOAD, DOWNLOAD, GET_PAG_PROCESSOR_INFO, GET_SEGMENT_INFO, the PROGRAM sequence and
    /// USER_CMD (with the services of throttle calibration, trouble codes, trigger scope and
    /// stand-alone logs), on one memory segment.
    /// </summary>
    public sealed class EcuStandIn : IDisposable
    {
        private const byte Res = 0xFF;
        private const byte Err = 0xFE;
        private const byte ErrCmdUnknown = 0x20;
        private const byte ErrCmdSyntax = 0x21;
        private const byte ErrOutOfRange = 0x22;
        private const byte ErrAccessDenied = 0x24;
        private const byte ErrAccessLocked = 0x25;
        private const byte ErrSequence = 0x29;
        private const byte ErrMemoryOverflow = 0x30;

        private readonly object sync = new object();
        private readonly byte[] memory;
        private readonly uint baseAddress;
        private UdpClient udp;
        private TcpListener tcp;
        private readonly List<TcpClient> tcpClients = new List<TcpClient>();
        private volatile bool stopped;
        private bool connected;
        private uint mta;
        private ushort counter;
        private byte locked;
        private byte[] seed;
        private byte seedResource;
        private readonly List<byte> keyReceived = new List<byte>();
        private int keyLength;

        public EcuStandIn(uint baseAddress, byte[] image)
        {
            this.baseAddress = baseAddress;
            memory = (byte[])image.Clone();
        }

        /// <summary>Byte order of multi-byte fields: true for MSB first (Motorola).</summary>
        public bool MsbFirst { get; set; }

        /// <summary>MAX_CTO that CONNECT reports.</summary>
        public byte MaxCto { get; set; } = 8;

        /// <summary>Resources (XCP bits: 0x01 CAL/PAG, 0x04 DAQ, 0x08 STIM, 0x10 PGM) locked until UNLOCK.</summary>
        public byte ProtectedResources { get; set; }

        /// <summary>The key the stand-in expects for a seed; required when ProtectedResources is set.</summary>
        public Func<byte, byte[], byte[]> ComputeKey { get; set; }

        /// <summary>When set, the stand-in receives but never answers (a control unit that is off).</summary>
        public bool Silent { get; set; }

        /// <summary>The port in use (UDP and TCP share the number).</summary>
        public int Port { get; private set; }

        /// <summary>Number of PROGRAM_RESET and USER_CMD commands served.</summary>
        public int ResetCount { get; private set; }
        public int UserCommandCount { get; private set; }

        /// <summary>
        /// Where the USER_CMD services (byte 1 the service, bytes 2-3 the length of its arguments)
        /// take their arguments and leave their result, whose length the answer gives in bytes
        /// 4-7. Arguments and results are MSB first.
        /// </summary>
        public uint ServiceBuffer { get; set; }

        /// <summary>The sweep limits the throttle calibration finds: start and end of each sensor.</summary>
        public float[] CalibrationLimits { get; set; } = { 0.5f, 4.5f, 4.6f, 0.4f };

        /// <summary>The calibration type started, -1 when none runs.</summary>
        public int CalibrationType { get; private set; } = -1;

        private int calibrationPolls;

        /// <summary>The confirmed trouble codes as the control unit sends them, one record each.</summary>
        public List<byte[]> ConfirmedDtcs { get; } = new List<byte[]>();

        /// <summary>The trigger scope's records (5 bytes each) waiting to be read while it records.</summary>
        public Queue<byte[]> ScopeRecords { get; } = new Queue<byte[]>();

        public bool ScopeRunning { get; private set; }

        public bool LoggingEnabled { get; private set; }

        /// <summary>A stand-alone log file kept in the control unit.</summary>
        public sealed class LogFile
        {
            public uint Number;
            public ulong Stamp;
            public string Name;
            public byte[] Content;
        }

        public List<LogFile> LogFiles { get; } = new List<LogFile>();

        public byte[] Memory
        {
            get
            {
                lock (sync)
                {
                    return (byte[])memory.Clone();
                }
            }
        }

        /// <summary>
        /// Listens on 127.0.0.1 at the port given, or at a free port when it is 0.
        /// </summary>
        public void Start(int port)
        {
            udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            Port = ((IPEndPoint)udp.Client.LocalEndPoint).Port;
            tcp = new TcpListener(IPAddress.Loopback, Port);
            tcp.Start();
            new Thread(UdpLoop) { IsBackground = true, Name = "ECU stand-in UDP" }.Start();
            new Thread(AcceptLoop) { IsBackground = true, Name = "ECU stand-in TCP" }.Start();
        }

        private void UdpLoop()
        {
            while (!stopped)
            {
                IPEndPoint from = null;
                byte[] datagram;
                try
                {
                    datagram = udp.Receive(ref from);
                }
                catch (SocketException)
                {
                    if (stopped)
                    {
                        return;
                    }
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                int offset = 0;
                while (datagram.Length - offset >= 4)
                {
                    int length = datagram[offset] | (datagram[offset + 1] << 8);
                    if (length == 0 || datagram.Length - offset - 4 < length)
                    {
                        break;
                    }
                    byte[] packet = new byte[length];
                    Array.Copy(datagram, offset + 4, packet, 0, length);
                    offset += 4 + length;
                    byte[] answer = Frame(Handle(packet));
                    if (answer != null)
                    {
                        try
                        {
                            udp.Send(answer, answer.Length, from);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        private void AcceptLoop()
        {
            while (!stopped)
            {
                TcpClient client;
                try
                {
                    client = tcp.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                lock (tcpClients)
                {
                    tcpClients.Add(client);
                }
                new Thread(() => TcpLoop(client)) { IsBackground = true, Name = "ECU stand-in TCP client" }.Start();
            }
        }

        private void TcpLoop(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            List<byte> pending = new List<byte>();
            byte[] buffer = new byte[4096];
            try
            {
                while (!stopped)
                {
                    int count = stream.Read(buffer, 0, buffer.Length);
                    if (count <= 0)
                    {
                        break;
                    }
                    for (int i = 0; i < count; i++)
                    {
                        pending.Add(buffer[i]);
                    }
                    while (pending.Count >= 4)
                    {
                        int length = pending[0] | (pending[1] << 8);
                        if (pending.Count < 4 + length)
                        {
                            break;
                        }
                        byte[] packet = pending.GetRange(4, length).ToArray();
                        pending.RemoveRange(0, 4 + length);
                        byte[] answer = length == 0 ? null : Frame(Handle(packet));
                        if (answer != null)
                        {
                            stream.Write(answer, 0, answer.Length);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            client.Close();
        }

        private byte[] Frame(byte[] packet)
        {
            if (packet == null)
            {
                return null;
            }
            ushort ctr;
            lock (sync)
            {
                ctr = counter++;
            }
            byte[] frame = new byte[4 + packet.Length];
            frame[0] = (byte)packet.Length;
            frame[1] = (byte)(packet.Length >> 8);
            frame[2] = (byte)ctr;
            frame[3] = (byte)(ctr >> 8);
            Array.Copy(packet, 0, frame, 4, packet.Length);
            return frame;
        }

        private uint ReadUInt(byte[] data, int offset)
        {
            return MsbFirst
                ? (uint)(data[offset] << 24 | data[offset + 1] << 16 | data[offset + 2] << 8 | data[offset + 3])
                : (uint)(data[offset] | data[offset + 1] << 8 | data[offset + 2] << 16 | data[offset + 3] << 24);
        }

        private void WriteUInt(byte[] data, int offset, uint value)
        {
            for (int i = 0; i < 4; i++)
            {
                int shift = MsbFirst ? 24 - 8 * i : 8 * i;
                data[offset + i] = (byte)(value >> shift);
            }
        }

        private void WriteUShort(byte[] data, int offset, ushort value)
        {
            data[offset + (MsbFirst ? 0 : 1)] = (byte)(value >> 8);
            data[offset + (MsbFirst ? 1 : 0)] = (byte)value;
        }

        private static byte[] Error(byte code)
        {
            return new byte[] { Err, code };
        }

        private bool InImage(uint address, int length)
        {
            return address >= baseAddress && (long)address + length <= (long)baseAddress + memory.Length;
        }

        /// <summary>
        /// Answers one command packet; null means no answer.
        /// </summary>
        internal byte[] Handle(byte[] command)
        {
            if (Silent || command.Length == 0)
            {
                return null;
            }
            lock (sync)
            {
                byte code = command[0];
                if (code == 0xFF)
                {
                    connected = true;
                    locked = ProtectedResources;
                    byte[] connect = new byte[8];
                    connect[0] = Res;
                    connect[1] = 0x15; // CAL/PAG, DAQ, PGM
                    connect[2] = (byte)(MsbFirst ? 0x01 : 0x00);
                    connect[3] = MaxCto;
                    WriteUShort(connect, 4, 255);
                    connect[6] = 1; // protocol layer version
                    connect[7] = 1; // transport layer version
                    return connect;
                }
                // A slave that is not connected leaves every other command unanswered.
                if (!connected)
                {
                    return null;
                }
                switch (code)
                {
                    case 0xFE: // DISCONNECT
                        connected = false;
                        return new byte[] { Res };
                    case 0xFD: // GET_STATUS
                    {
                        byte[] status = new byte[6];
                        status[0] = Res;
                        status[2] = locked;
                        return status;
                    }
                    case 0xF8: // GET_SEED
                        return GetSeed(command);
                    case 0xF7: // UNLOCK
                        return Unlock(command);
                    case 0xF6: // SET_MTA
                        if (command.Length < 8)
                        {
                            return Error(ErrCmdSyntax);
                        }
                        mta = ReadUInt(command, 4);
                        return new byte[] { Res };
                    case 0xF5: // UPLOAD
                        if (command.Length < 2)
                        {
                            return Error(ErrCmdSyntax);
                        }
                        return Upload(mta, command[1], true);
                    case 0xF4: // SHORT_UPLOAD
                        if (command.Length < 8)
                        {
                            return Error(ErrCmdSyntax);
                        }
                        return Upload(ReadUInt(command, 4), command[1], false);
                    case 0xF0: // DOWNLOAD
                        return Download(command, 0x01);
                    case 0xE9: // GET_PAG_PROCESSOR_INFO
                        return new byte[] { Res, 1, 0 };
                    case 0xE8: // GET_SEGMENT_INFO
                    {
                        if (command.Length < 4)
                        {
                            return Error(ErrCmdSyntax);
                        }
                        if (command[2] != 0 || command[1] != 0 || command[3] > 1)
                        {
                            return Error(ErrOutOfRange);
                        }
                        byte[] info = new byte[8];
                        info[0] = Res;
                        WriteUInt(info, 4, command[3] == 0 ? baseAddress : (uint)memory.Length);
                        return info;
                    }
                    case 0xD2: // PROGRAM_START
                        if ((locked & 0x10) != 0)
                        {
                            return Error(ErrAccessLocked);
                        }
                        return new byte[] { Res, 0, 0, MaxCto, 0, 0, 0 };
                    case 0xD1: // PROGRAM_CLEAR
                    {
                        if (command.Length < 8)
                        {
                            return Error(ErrCmdSyntax);
                        }
                        uint range = ReadUInt(command, 4);
                        if (!InImage(mta, (int)range))
                        {
                            return Error(ErrAccessDenied);
                        }
                        Array.Clear(memory, (int)(mta - baseAddress), (int)range);
                        return new byte[] { Res };
                    }
                    case 0xD0: // PROGRAM (length 0 ends the sequence)
                        if (command.Length >= 2 && command[1] == 0)
                        {
                            return new byte[] { Res };
                        }
                        return Download(command, 0x10);
                    case 0xCF: // PROGRAM_RESET
                        ResetCount++;
                        connected = false;
                        return new byte[] { Res };
                    case 0xF1: // USER_CMD
                        UserCommandCount++;
                        return command.Length >= 4 ? Service(command) : new byte[] { Res };
                }
                return Error(ErrCmdUnknown);
            }
        }

        private static uint Msb(byte[] data, int offset, int width)
        {
            uint value = 0;
            for (int i = 0; i < width; i++)
            {
                value = value << 8 | data[offset + i];
            }
            return value;
        }

        private static void PutMsb(List<byte> data, ulong value, int width)
        {
            for (int i = width - 1; i >= 0; i--)
            {
                data.Add((byte)(value >> (8 * i)));
            }
        }

        private LogFile FindLog(byte[] args, int width)
        {
            uint number = width > 0 && width <= 4 ? Msb(args, 0, width) : uint.MaxValue;
            return LogFiles.Find(file => file.Number == number);
        }

        private byte[] Service(byte[] command)
        {
            int argLength = MsbFirst ? command[2] << 8 | command[3] : command[2] | command[3] << 8;
            if (argLength > 0 && !InImage(ServiceBuffer, argLength))
            {
                return Error(ErrAccessDenied);
            }
            byte[] args = new byte[argLength];
            if (argLength > 0)
            {
                Array.Copy(memory, (int)(ServiceBuffer - baseAddress), args, 0, argLength);
            }
            List<byte> result = new List<byte>();
            switch (command[1])
            {
                case 0x10: // start throttle calibration (type)
                    if (argLength < 1)
                    {
                        return Error(ErrCmdSyntax);
                    }
                    CalibrationType = args[0];
                    calibrationPolls = 0;
                    break;
                case 0x11: // calibration state: running on the first poll, then successful
                    if (CalibrationType < 0)
                    {
                        return Error(ErrSequence);
                    }
                    result.Add((byte)(calibrationPolls++ == 0 ? 0 : 1));
                    break;
                case 0x12: // calibration limits
                    foreach (float limit in CalibrationLimits)
                    {
                        PutMsb(result, BitConverter.SingleToUInt32Bits(limit), 4);
                    }
                    break;
                case 0x13: // sensor sweeps valid
                case 0x14: // throttle back to default control
                    break;
                case 0x15: // stop calibration
                    CalibrationType = -1;
                    break;
                case 0x20: // confirmed trouble codes
                    ConfirmedDtcs.ForEach(result.AddRange);
                    break;
                case 0x21: // clear trouble codes
                    ConfirmedDtcs.Clear();
                    result.Add(0);
                    break;
                case 0x30: // scope: start
                    ScopeRunning = true;
                    break;
                case 0x31: // scope: records since the last read
                    if (!ScopeRunning)
                    {
                        return Error(ErrSequence);
                    }
                    while (ScopeRecords.Count > 0)
                    {
                        result.AddRange(ScopeRecords.Dequeue());
                    }
                    break;
                case 0x32: // scope: stop
                    ScopeRunning = false;
                    break;
                case 0x33: // back to the normal mode
                    break;
                case 0x40:
                    LoggingEnabled = true;
                    break;
                case 0x41:
                    LoggingEnabled = false;
                    break;
                case 0x42: // log list status and file count
                    result.Add(0);
                    PutMsb(result, (ulong)LogFiles.Count, 2);
                    break;
                case 0x43: // log list from offset (4), size (4): number, stamp, length, 38-byte name
                {
                    if (argLength != 8)
                    {
                        return Error(ErrCmdSyntax);
                    }
                    List<byte> list = new List<byte>();
                    foreach (LogFile file in LogFiles)
                    {
                        PutMsb(list, file.Number, 4);
                        PutMsb(list, file.Stamp, 8);
                        PutMsb(list, (ulong)file.Content.Length, 4);
                        byte[] name = new byte[38];
                        byte[] text = System.Text.Encoding.UTF8.GetBytes(file.Name);
                        Array.Copy(text, name, Math.Min(text.Length, name.Length));
                        list.AddRange(name);
                    }
                    int offset = (int)Msb(args, 0, 4);
                    int size = (int)Msb(args, 4, 4);
                    if (offset + size > list.Count)
                    {
                        return Error(ErrOutOfRange);
                    }
                    result.AddRange(list.GetRange(offset, size));
                    break;
                }
                case 0x44: // log file piece: number, offset (4), count (4)
                {
                    LogFile file = FindLog(args, argLength - 8);
                    if (file == null)
                    {
                        return Error(ErrOutOfRange);
                    }
                    int offset = (int)Msb(args, argLength - 8, 4);
                    int count = (int)Msb(args, argLength - 4, 4);
                    if (offset + count > file.Content.Length)
                    {
                        return Error(ErrOutOfRange);
                    }
                    result.AddRange(new ArraySegment<byte>(file.Content, offset, count));
                    break;
                }
                case 0x45: // erase log file: number
                {
                    LogFile file = FindLog(args, argLength);
                    if (file == null)
                    {
                        return Error(ErrOutOfRange);
                    }
                    LogFiles.Remove(file);
                    break;
                }
                case 0x46: // rename log file: number, 38-byte name
                {
                    LogFile file = FindLog(args, argLength - 38);
                    if (file == null)
                    {
                        return Error(ErrOutOfRange);
                    }
                    file.Name = System.Text.Encoding.UTF8.GetString(args, argLength - 38, 38).TrimEnd('\0');
                    break;
                }
                default:
                    return Error(ErrCmdUnknown);
            }
            if (result.Count > 0)
            {
                if (!InImage(ServiceBuffer, result.Count))
                {
                    return Error(ErrMemoryOverflow);
                }
                result.CopyTo(memory, (int)(ServiceBuffer - baseAddress));
            }
            byte[] answer = new byte[8];
            answer[0] = Res;
            WriteUInt(answer, 4, (uint)result.Count);
            return answer;
        }

        private byte[] GetSeed(byte[] command)
        {
            if (command.Length < 3)
            {
                return Error(ErrCmdSyntax);
            }
            byte resource = command[2];
            if ((locked & resource) == 0)
            {
                return new byte[] { Res, 0 };
            }
            seed = new byte[4];
            new Random().NextBytes(seed);
            seedResource = resource;
            keyReceived.Clear();
            keyLength = -1;
            byte[] answer = new byte[2 + seed.Length];
            answer[0] = Res;
            answer[1] = (byte)seed.Length;
            Array.Copy(seed, 0, answer, 2, seed.Length);
            return answer;
        }

        private byte[] Unlock(byte[] command)
        {
            if (seed == null || command.Length < 2)
            {
                return Error(ErrSequence);
            }
            if (keyLength < 0)
            {
                keyLength = command[1];
            }
            for (int i = 2; i < command.Length && keyReceived.Count < keyLength; i++)
            {
                keyReceived.Add(command[i]);
            }
            if (keyReceived.Count < keyLength)
            {
                return new byte[] { Res, locked };
            }
            byte[] expected = ComputeKey != null ? ComputeKey(seedResource, seed) : null;
            seed = null;
            if (expected == null || !AsSpan(expected).SequenceEqual(keyReceived.ToArray()))
            {
                connected = false;
                return Error(ErrAccessLocked);
            }
            locked = (byte)(locked & ~seedResource);
            return new byte[] { Res, locked };
        }

        private static ReadOnlySpan<byte> AsSpan(byte[] data)
        {
            return data;
        }

        private byte[] Upload(uint address, int count, bool moveMta)
        {
            if (count == 0 || count > MaxCto - 1)
            {
                return Error(ErrOutOfRange);
            }
            if ((locked & 0x01) != 0)
            {
                return Error(ErrAccessLocked);
            }
            if (!InImage(address, count))
            {
                return Error(ErrAccessDenied);
            }
            byte[] answer = new byte[1 + count];
            answer[0] = Res;
            Array.Copy(memory, (int)(address - baseAddress), answer, 1, count);
            if (moveMta)
            {
                mta = address + (uint)count;
            }
            return answer;
        }

        private byte[] Download(byte[] command, byte resource)
        {
            if (command.Length < 2 || command[1] == 0 || command.Length < 2 + command[1])
            {
                return Error(ErrCmdSyntax);
            }
            if ((locked & resource) != 0)
            {
                return Error(ErrAccessLocked);
            }
            int count = command[1];
            if (!InImage(mta, count))
            {
                return Error(ErrAccessDenied);
            }
            Array.Copy(command, 2, memory, (int)(mta - baseAddress), count);
            mta += (uint)count;
            return new byte[] { Res };
        }

        public void Dispose()
        {
            stopped = true;
            udp?.Close();
            tcp?.Stop();
            lock (tcpClients)
            {
                foreach (TcpClient client in tcpClients)
                {
                    client.Close();
                }
            }
        }
    }
}
