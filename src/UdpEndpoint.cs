using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// XCP on UDP/IP: one datagram carries one or more framed packets.
/// </summary>
internal sealed class UdpEndpoint : DatagramEndpointBase
{
    private UdpClient client;
    private Thread receiver;
    private volatile bool closing;

    internal UdpEndpoint(DeviceConnection owner, IPEndPoint local, IPEndPoint remote) : base(owner, local, remote)
    {
    }

    internal override void Open()
    {
        closing = false;
        accumulator.Clear();
        client = new UdpClient(LocalEndPoint);
        client.Connect(RemoteEndPoint);
        receiver = new Thread(ReceiveLoop) { IsBackground = true, Name = "XCP UDP receiver" };
        receiver.Start();
    }

    private void ReceiveLoop()
    {
        UdpClient udp = client;
        while (!closing)
        {
            try
            {
                IPEndPoint from = null;
                byte[] datagram = udp.Receive(ref from);
                OnReceived(App.Charting.BusType.UDP, datagram);
            }
            catch (SocketException)
            {
                // A refused datagram (nothing listens on the port) shows as a reset; keep
                // listening until closed, the command then times out.
                if (closing)
                {
                    return;
                }
            }
            catch (System.ObjectDisposedException)
            {
                return;
            }
        }
    }

    protected override void SendFrame(byte[] frame)
    {
        client.Send(frame, frame.Length);
    }

    internal override void Close()
    {
        closing = true;
        if (client != null)
        {
            client.Close();
            client = null;
        }
        if (receiver != null && receiver != Thread.CurrentThread)
        {
            receiver.Join(1000);
        }
        receiver = null;
    }
}
