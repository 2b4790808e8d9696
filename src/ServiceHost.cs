/*
 * Holds a channel context, a service source, a byte buffer and a keyed grouping; the nested proxy
 * keeps a reference back to its host.
 */
#nullable enable

internal sealed class ServiceHost
{
	private readonly ChannelContext channelContext;

	private readonly ServiceSource2 source;

	private readonly ByteBuffer buffer;

	private readonly KeyedGrouping grouping;

	private sealed class HostProxy : IStreamFactory
	{
		private readonly ServiceHost host;

		internal HostProxy(ServiceHost serviceHost)
		{
			host = serviceHost;
		}
	}
}
