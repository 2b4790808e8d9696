/*
 * A job whose result is a bag of objects keyed by string. Its run step hands all seven arguments
 * to a dispatcher in one object array and then copies the first five back to the ref parameters,
 * even if the call fails.
 */
using System;
using System.IO;
using Microsoft.Extensions.Logging;

internal sealed class SettingsStore : JobBase<KeyValueBag<string, object>>
{
	private StringHandleCache _firstHandle;
	private StringHandleCache _secondHandle;
	private StringHandleCache _thirdHandle;
	private StringHandleCache _fourthHandle;
	private StringHandleCache _fifthHandle;

	public SettingsStore(ILogger logger, IProgress<Tuple<int, string>> progress)
		: base(Run, logger, progress)
	{
	}

	private static void Run(ref string name, ref ContextHolder context, ref LogOptions options, ref ILogger logger, ref IProgress<Tuple<int, string>> progress, ILogger fallbackLogger, IProgress<Tuple<int, string>> fallbackProgress)
	{
		// The array lets the dispatched code replace name, context, options, logger and progress;
		// the two fallback values go in but are never copied back.
		object[] arguments = new object[] { name, context, options, logger, progress, fallbackLogger, fallbackProgress };
		DispatchTableBuilder dispatcher = LocalPool.Do();
		Stream stream = LocalPool.airt();
		try
		{
			dispatcher.bolk(stream, "#e.1KZEpe5", arguments);
		}
		finally
		{
			// Because this runs in finally, changes made before an exception still reach the
			// caller; a slot holding another type makes its cast throw InvalidCastException.
			name = (string)arguments[0];
			context = (ContextHolder)arguments[1];
			options = (LogOptions)arguments[2];
			logger = (ILogger)arguments[3];
			progress = (IProgress<Tuple<int, string>>)arguments[4];
		}
	}
}
