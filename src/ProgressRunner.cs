using System;
using Microsoft.Extensions.Logging;

internal sealed class ProgressRunner : JobBase<Result2<Guid>>
{
    public ProgressRunner(ILogger logger, IProgress<Tuple<int, string>> progress)
        : base(Execute, logger, progress)
    {
    }

    private static void Execute(ref string text, ref ContextHolder context, ref LogOptions options, ref ILogger logger, ref IProgress<Tuple<int, string>> progress, ILogger fallbackLogger, IProgress<Tuple<int, string>> fallbackProgress)
    {
        object[] array = new object[] { text, context, options, logger, progress, fallbackLogger, fallbackProgress };
        DispatchTableBuilder dispatcher = LocalPool.Do();
        System.IO.Stream stream = LocalPool.airt();
        try
        {
            // The arguments travel to the dispatcher boxed in one array, so any change it makes to
            // them exists only in that array until it is copied back below.
            dispatcher.bolk(stream, "A[\\tRZEpd0", array);
        }
        finally
        {
            text = (string)array[0];
            context = (ContextHolder)array[1];
            options = (LogOptions)array[2];
            logger = (ILogger)array[3];
            progress = (IProgress<Tuple<int, string>>)array[4];
        }
    }
}
