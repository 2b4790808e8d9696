using System;
using System.Collections.Generic;
using System.Security.Cryptography;

internal sealed class ProviderBinding2 : AdapterBase
{
	private readonly BytePayload _payload;
	private readonly DataNode _node;

	public ProviderBinding2(DataNode node, BytePayload payload)
	{
		_node = node ?? throw new ArgumentNullException(StringTable.Get(2071191256));
		_payload = payload;
	}
}
