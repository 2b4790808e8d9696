/*
 * Pairs a required ChannelContext with a reader that may be null; only the context is checked.
 */
using System;

internal sealed class PairedDataValue : AdapterBase
{
	private readonly ChannelContext context;

	private readonly VersionedReaderAdapter reader;

	public PairedDataValue(ChannelContext context, VersionedReaderAdapter reader)
	{
		this.context = context ?? throw new ArgumentNullException("version");
		this.reader = reader;
	}
}
