/*
 * A job whose result is an UnlockResponse, with public fields for a name, a company, an email,
 * engine, transmission and usage values, and a product id. Its run step puts all seven arguments
 * into one object array, passes them to a dispatcher with a pooled stream, and copies the first
 * five back to the ref parameters in a finally block.
 */
using System;
using System.IO;
using Microsoft.Extensions.Logging;

internal sealed class UnlockRequest : JobBase<UnlockResponse>
{
	public StringHandleCache FullName;
	public StringHandleCache CompanyName;
	public StringHandleCache Email;
	public StringHandleCache EngineType;
	public StringHandleCache TransmissionType;
	public StringHandleCache VehicleUsage;
	public IndexToken ProductId;

	public UnlockRequest(ILogger logger, IProgress<Tuple<int, string>> progress)
		: base(Run, logger, progress)
	{
	}

	private static void Run(ref string name, ref ContextHolder context, ref LogOptions options, ref ILogger logger, ref IProgress<Tuple<int, string>> progress, ILogger fallbackLogger, IProgress<Tuple<int, string>> fallbackProgress)
	{
		object[] arguments = new object[] { name, context, options, logger, progress, fallbackLogger, fallbackProgress };
		DispatchTableBuilder dispatcher = LocalPool.Do();
		Stream stream = LocalPool.airt();
		try
		{
			// Any value the dispatched code stores in slots 0–4 replaces the caller's ref argument
			// once the finally block runs.
			dispatcher.bolk(stream, "Eji?_ZEpd@", arguments);
		}
		finally
		{
			// This runs even when the call throws, and a slot left holding another type makes its
			// cast throw InvalidCastException.
			name = (string)arguments[0];
			context = (ContextHolder)arguments[1];
			options = (LogOptions)arguments[2];
			logger = (ILogger)arguments[3];
			progress = (IProgress<Tuple<int, string>>)arguments[4];
		}
	}
}
