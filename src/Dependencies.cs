using System;
using System.IO;
using System.Text;

internal sealed class Dependencies : AdapterBase
{
	private readonly gev client;

	private readonly fbm events;

	public Dependencies(gev streamSocketsClient, fbm eventCode)
	{
		if (streamSocketsClient == null)
		{
			throw new ArgumentNullException(StringTable.vqk(2071148461));
		}
		client = streamSocketsClient;
		if (eventCode == null)
		{
			throw new ArgumentNullException(StringTable.vqk(2071148376));
		}
		events = eventCode;
	}
}
