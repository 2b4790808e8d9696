using System;
using System.Collections.Generic;

internal sealed class SourceResolver : IItem
{
	private readonly SourcePacket source;

	public SourceResolver(PacketReader reader)
	{
		PacketItem item = reader.ReadObject();
		if (item is SourcePacket sourcePacket)
		{
			source = sourcePacket;
			return;
		}
		// Any object other than a SourcePacket is rejected, and its text is added to the error
		// message.
		throw new System.IO.IOException(StringTable.Get(2071109146) + item);
	}
}
