using System.Net;

/// <summary>
/// XCP on Ethernet: frames each packet with the 4-byte LEN/CTR header and takes the frames that
/// arrive apart again, handing each packet to the connection.
/// </summary>
abstract class DatagramEndpointBase : MessageHandlerBase
{
    protected ByteAccumulator accumulator;
    protected IPEndPoint LocalEndPoint;
    protected IPEndPoint RemoteEndPoint;

    protected internal DatagramEndpointBase(DeviceConnection parameters, IPEndPoint servers, IPEndPoint nameservers = null) : base(parameters)
    {
        accumulator = new ByteAccumulator(4);
        LocalEndPoint = servers;
        // The remote endpoint is optional and stays null when it is not supplied.
        RemoteEndPoint = nameservers;
    }

    protected override bool TryHandle(App.Charting.BusType busType, string name, byte[] data, out DecodedPayload payload)
    {
        if (data != null && data.Length > 0)
        {
            accumulator.Append(data, 0, data.Length);
        }
        ushort counter;
        byte[] packet;
        if (accumulator.TryTake(out counter, out packet))
        {
            payload = new DecodedPayload(counter, packet);
            return true;
        }
        payload = null;
        return false;
    }

    /// <summary>
    /// Called by the receiving thread with the bytes it got; each whole packet goes to the owner.
    /// </summary>
    protected void OnReceived(App.Charting.BusType busType, byte[] data)
    {
        DecodedPayload payload;
        byte[] next = data;
        while (TryHandle(busType, Owner.Name, next, out payload))
        {
            next = null;
            Owner.Receive(payload);
        }
    }

    internal override void Send(ushort counter, byte[] packet)
    {
        SendFrame(ByteAccumulator.Frame(counter, packet));
    }

    protected abstract void SendFrame(byte[] frame);
}
