/*
 * Passes the name, the level setting and target attachment straight through to the wrapped sink,
 * keeping no state of its own.
 */
#nullable enable
using Microsoft.Extensions.Logging;

internal sealed class NamedWrapper : ILogSink
{
	public NamedWrapper(ILogSink sink)
	{
		inner = sink;
	}

	public readonly ILogSink inner;

	public string Name
	{
		get
		{
			return inner.Name;
		}
		set
		{
			inner.Name = value;
		}
	}

	public void SetLevel(LogLevel level)
	{
		inner.SetLevel(level);
	}

	public void Attach(LogTarget target)
	{
		inner.Attach(target);
	}
}
