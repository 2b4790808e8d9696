/*
 * Wraps a channel router built from a capacity and inbound and outbound filter factories, plus
 * empty entry and block lists.
 */
using System.Collections.Generic;

internal sealed class ChannelQueue
{
	private readonly ChannelRouter router;

	private WorkItem current;

	private readonly List<QueueEntry> entries = new List<QueueEntry>();

	private readonly List<KeyBlock2> blocks = new List<KeyBlock2>();

	public ChannelQueue(int capacity, FilterFactory inbound, FilterFactory outbound)
	{
		router = new ChannelRouter(capacity, inbound, outbound);
	}
}
