/*
 * Forwards logging calls to an inner logger and catches any exception it throws, so the exception
 * does not reach the caller; a null inner logger is allowed.
 */
using System;
using Microsoft.Extensions.Logging;

internal sealed class SafeLoggerWrapper : ILogger
{
	public readonly ILogger InnerLogger;

	public SafeLoggerWrapper(ILogger innerLogger)
	{
		InnerLogger = innerLogger;
	}

	public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
	{
		try
		{
			ILogger inner = InnerLogger;
			if (inner != null)
			{
				inner.Log(logLevel, eventId, state, exception, formatter);
			}
		}
		catch
		{
		}
	}

	public bool IsEnabled(LogLevel logLevel)
	{
		bool enabled = false;
		try
		{
			// A null logger and a thrown exception both yield false.
			enabled = InnerLogger?.IsEnabled(logLevel) ?? false;
		}
		catch
		{
			enabled = false;
		}
		return enabled;
	}

	public IDisposable BeginScope<TState>(TState state)
	{
		IDisposable result = null;
		try
		{
			// Returns null both for a null inner logger and on failure, so callers disposing the
			// scope must allow for null.
			result = InnerLogger?.BeginScope(state);
		}
		catch
		{
			result = null;
		}
		return result;
	}
}
