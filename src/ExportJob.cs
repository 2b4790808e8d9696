using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

internal sealed class ExportJob : JobBase<ItemList2<StoredFile>>
{
	public IList<string> ItemNames;

	public ExportJob(ILogger logger, IProgress<Tuple<int, string>> progress)
		: base(RunExport, logger, progress)
	{
	}

	private static void RunExport(ref string target, ref ContextHolder context, ref LogOptions options, ref ILogger logger, ref IProgress<Tuple<int, string>> progress, ILogger fallbackLogger, IProgress<Tuple<int, string>> fallbackProgress)
	{
		// Arguments travel by position in this array. The first five slots are copied back to the
		// ref parameters below, the two fallback arguments are not.
		object[] array = new object[7] { target, context, options, logger, progress, fallbackLogger, fallbackProgress };
		try
		{
			LocalPool.Do().Invoke(LocalPool.GetStream(), "=LPTEZEpe4", array);
		}
		finally
		{
			target = (string)array[0];
			context = (ContextHolder)array[1];
			options = (LogOptions)array[2];
			logger = (ILogger)array[3];
			progress = (IProgress<Tuple<int, string>>)array[4];
		}
	}
}
