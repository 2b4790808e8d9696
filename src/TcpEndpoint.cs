using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// XCP on TCP/IP: a byte stream in which the frames follow each other.
/// </summary>
internal sealed class TcpEndpoint : DatagramEndpointBase
{
    private TcpClient client;
    private NetworkStream stream;
    private Thread receiver;
    private volatile bool closing;

    internal TcpEndpoint(DeviceConnection owner, IPEndPoint local, IPEndPoint remote) : base(owner, local, remote)
    {
    }

    internal override void Open()
    {
        closing = false;
        accumulator.Clear();
        client = new TcpClient(LocalEndPoint);
        client.NoDelay = true;
        client.Connect(RemoteEndPoint);
        stream = client.GetStream();
        receiver = new Thread(ReceiveLoop) { IsBackground = true, Name = "XCP TCP receiver" };
        receiver.Start();
    }

    private void ReceiveLoop()
    {
        NetworkStream input = stream;
        byte[] buffer = new byte[4096];
        while (!closing)
        {
            int count;
            try
            {
                count = input.Read(buffer, 0, buffer.Length);
            }
            catch (System.Exception)
            {
                return;
            }
            if (count <= 0)
            {
                return;
            }
            byte[] data = new byte[count];
            System.Array.Copy(buffer, data, count);
            OnReceived(App.Charting.BusType.TCP, data);
        }
    }

    protected override void SendFrame(byte[] frame)
    {
        stream.Write(frame, 0, frame.Length);
    }

    internal override void Close()
    {
        closing = true;
        if (client != null)
        {
            client.Close();
            client = null;
            stream = null;
        }
        if (receiver != null && receiver != Thread.CurrentThread)
        {
            receiver.Join(1000);
        }
        receiver = null;
    }
}
