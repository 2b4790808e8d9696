using System;

public sealed partial class NotificationEventArgs : EventArgs
{
	private NotificationSource source;

	internal NotificationEventArgs(NotificationSource source)
	{
		SetSource(source);
	}
}
