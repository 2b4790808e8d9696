/*
 * Runs a job whose body is handed to a dispatcher, with all seven arguments packed into an array
 * under a string-table key.
 */
using System;
using System.IO;
using Microsoft.Extensions.Logging;

internal sealed class ProgressReportingRunner : JobBase<KeyValueBag<string, object>>
{
	public ProgressReportingRunner(ILogger logger, IProgress<Tuple<int, string>> progress)
		: base(Run, logger, progress)
	{
	}

	private static void Run(ref string name, ref ContextHolder context, ref LogOptions options, ref ILogger logger, ref IProgress<Tuple<int, string>> progress, ILogger fallbackLogger, IProgress<Tuple<int, string>> fallbackProgress)
	{
		object[] arguments = new object[7]
		{
			name,
			context,
			options,
			logger,
			progress,
			fallbackLogger,
			fallbackProgress
		};
		DispatchTableBuilder dispatcher = LocalPool.Do();
		Stream stream = LocalPool.airt();
		try
		{
			dispatcher.bolk(stream, StringTable.vqk(2071207417), arguments);
		}
		finally
		{
			// Copying back in finally gives the caller whatever the dispatched call stored into
			// the five ref arguments, even when it throws. The two fallback arguments are inputs
			// only.
			name = (string)arguments[0];
			context = (ContextHolder)arguments[1];
			options = (LogOptions)arguments[2];
			logger = (ILogger)arguments[3];
			progress = (IProgress<Tuple<int, string>>)arguments[4];
		}
	}
}
