/*
 * Captures the context's effective time as a DateTime at construction; any failure, null context
 * included, becomes a ParsingException.
 */
using System;

internal sealed class TimestampCapture
{
	private readonly ChannelContext3 context;

	private readonly DateTime time;

	public TimestampCapture(ChannelContext3 context)
	{
		this.context = context;
		try
		{
			time = context.GetEffectiveTime().ToDateTime();
		}
		catch (Exception ex)
		{
			throw new ParsingException("Problem converting effective time: " + ex.Message);
		}
	}
}
