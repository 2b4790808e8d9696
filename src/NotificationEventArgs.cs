/*
 * Event arguments carrying a notification source. Only code in this assembly can create them, and
 * Source is read-only.
 */
using System;

public sealed partial class NotificationEventArgs : EventArgs
{
	private NotificationSource source;

	internal NotificationEventArgs(NotificationSource source)
	{
		SetSource(source);
	}

	public NotificationSource Source
	{
		get
		{
			return source;
		}
	}

	private void SetSource(NotificationSource source)
	{
		this.source = source;
	}
}
