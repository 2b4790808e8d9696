/*
 * Carries either an owning message, with priority -1 and not shared, or an explicit priority and
 * shared flag with no owner.
 */
using System.Net.Security;

internal sealed class Command
{
	protected readonly Message owner;
	protected readonly int priority;
	protected readonly bool isShared;
	public Command(Message message)
	{
		owner = message;
		priority = -1;
		isShared = false;
	}
	public Command(int priority, bool isShared)
	{
		owner = null;
		this.priority = priority;
		this.isShared = isShared;
	}
}
