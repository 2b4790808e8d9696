/*
 * On Dispose, detaches its OnPayload handler from the payload source before the base disposal
 * runs.
 */
using System;

internal sealed partial class EventSubscriber : DisposableBase
{
	private PayloadSource source;

	private RecordQueue queue;

	private ProtocolRecord record;

	public override void Dispose()
	{
		source.RemovePayloadHandler(new EventHandler<PayloadEventArgs>(OnPayload));
		base.Dispose();
	}
}
