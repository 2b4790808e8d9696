using System;

/// <summary>
/// Bundles a channel's status, settings, input and output projections and an optional observer. The
/// constructor checks the four required arguments in order, storing each before checking the next.
/// The first null one decides which ArgumentNullException is thrown. Observer alone may be null,
/// and only Status is exposed here.
/// </summary>
internal sealed class SessionChannel : AdapterBase
{
	private readonly ChannelStatus status;

	private readonly ChannelSettings settings;

	private readonly Projection inputProjection;

	private readonly Projection outputProjection;

	private readonly ChannelObserver observer;

	public SessionChannel(ChannelStatus status, ChannelSettings settings, Projection inputProjection, Projection outputProjection, ChannelObserver observer)
	{
		if (status == null)
		{
			throw new ArgumentNullException(StringTable.Decode(2071193306));
		}
		this.status = status;
		if (settings == null)
		{
			throw new ArgumentNullException(StringTable.Decode(2071193297));
		}
		this.settings = settings;
		if (inputProjection == null)
		{
			throw new ArgumentNullException(StringTable.Decode(2071193292));
		}
		this.inputProjection = inputProjection;
		if (outputProjection == null)
		{
			throw new ArgumentNullException(StringTable.Decode(2071193339));
		}
		this.outputProjection = outputProjection;
		this.observer = observer;
	}

	public ChannelStatus Status
	{
		get
		{
			return status;
		}
	}
}
