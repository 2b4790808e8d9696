using System;

/// <summary>
/// Thrown when a structure carries a version it does not support.
/// </summary>
internal sealed class VersionException : Exception
{
	public VersionException(string message)
		: base(message)
	{
	}
}
