using System;

internal sealed class ReportingJob : JobBase<ReportResult>
{

	public System.Collections.Generic.IDictionary<ReportField, object> Fields;

	public ReportingJob(Microsoft.Extensions.Logging.ILogger logger, IProgress<Tuple<int, string>> progress)
		: base(Invoke, logger, progress)
	{
	}

	private static void Invoke(ref string name, ref ContextHolder context, ref LogOptions options, ref Microsoft.Extensions.Logging.ILogger logger, ref System.IProgress<System.Tuple<int, string>> progress, Microsoft.Extensions.Logging.ILogger defaultLogger, System.IProgress<System.Tuple<int, string>> defaultProgress)
	{
		object[] array = new object[7]
		{
			name,
			context,
			options,
			logger,
			progress,
			defaultLogger,
			defaultProgress
		};
		DispatchTableBuilder builder = LocalPool.Do();
		System.IO.Stream stream = LocalPool.OpenStream();
		try
		{
			builder.Execute(stream, StringTable.Get(2071095509), array);
		}
		finally
		{
			// The called code can replace the argument values in the array, and the finally block
			// copies them back into the ref parameters even when Execute throws. The two default
			// arguments are passed in but never read back.
			name = (string)array[0];
			context = (ContextHolder)array[1];
			options = (LogOptions)array[2];
			logger = (Microsoft.Extensions.Logging.ILogger)array[3];
			progress = (System.IProgress<System.Tuple<int, string>>)array[4];
		}
	}
}
