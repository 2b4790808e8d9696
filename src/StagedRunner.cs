/*
 * A job whose stage delegate, RunStage, hands its arguments to a dispatch table from LocalPool
 * together with a stream from the same pool. The arguments travel in an array so the call can
 * replace them. The first five are copied back to the caller's ref parameters even when the call
 * throws.
 */
using System;
using System.IO;
using Microsoft.Extensions.Logging;

internal sealed class StagedRunner : JobBase<KeyValueBag<string, object>>
{
	private StringHandleCache cacheA;

	private StringHandleCache cacheB;

	private StringHandleCache cacheC;

	private StringHandleCache cacheD;

	private StringHandleCache cacheE;

	public StagedRunner(ILogger logger, IProgress<Tuple<int, string>> progress)
		: base(RunStage, logger, progress)
	{
	}

	private static void RunStage(ref string name, ref ContextHolder context, ref LogOptions options, ref ILogger logger, ref IProgress<Tuple<int, string>> progress, ILogger parentLogger, IProgress<Tuple<int, string>> parentProgress)
	{
		object[] args = new object[7] { name, context, options, logger, progress, parentLogger, parentProgress };
		DispatchTableBuilder builder = LocalPool.Do();
		Stream stream = LocalPool.OpenStream();
		try
		{
			builder.Invoke(stream, "hRBl\"ZEpe$", args);
		}
		finally
		{
			// Each slot is cast back to its type; a replaced value of the wrong type throws
			// InvalidCastException here.
			name = (string)args[0];
			context = (ContextHolder)args[1];
			options = (LogOptions)args[2];
			logger = (ILogger)args[3];
			progress = (IProgress<Tuple<int, string>>)args[4];
		}
	}
}
