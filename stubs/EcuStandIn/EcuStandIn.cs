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
    /// USER_CMD, on one memory segment.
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
                        return new byte[] { Res };
                }
                return Error(ErrCmdUnknown);
            }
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
