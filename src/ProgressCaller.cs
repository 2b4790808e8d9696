using System;
using Microsoft.Extensions.Logging;

internal sealed class ProgressCaller : JobBase<UnlockResponse>
{
    public ProgressCaller(ILogger logger, IProgress<Tuple<int, string>> progress)
        : base(Execute, logger, progress)
    {
    }

    private static void Execute(ref string text, ref ContextHolder context, ref LogOptions options, ref ILogger logger, ref IProgress<Tuple<int, string>> progress, ILogger fallbackLogger, IProgress<Tuple<int, string>> fallbackProgress)
    {
        // Same packing as in ProgressRunner: the arguments reach the dispatcher only through this
        // array.
        object[] array = new object[] { text, context, options, logger, progress, fallbackLogger, fallbackProgress };
        DispatchTableBuilder dispatcher = LocalPool.Do();
        System.IO.Stream stream = LocalPool.airt();
        try
        {
            dispatcher.bolk(stream, "Za[<LZEpe/", array);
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
