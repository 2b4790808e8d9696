using System.Net;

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
}
