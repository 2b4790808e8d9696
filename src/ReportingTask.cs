using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Logging;

internal sealed class ReportingTask : JobBase<Result2<int>>
{
    public System.Collections.Generic.IList<CustomerRecord> itemList;

    public ReportingTask(ILogger logger, IProgress<Tuple<int, string>> progress)
        : base(RunVirtualized, logger, progress)
    {
    }

    private static void RunVirtualized(
        ref string name,
        ref ContextHolder context,
        ref LogOptions options,
        ref ILogger logger,
        ref IProgress<Tuple<int, string>> progress,
        ILogger defaultLogger,
        IProgress<Tuple<int, string>> defaultProgress)
    {
        // Slots follow the parameter order, and the dispatcher reads and may replace them by
        // index.
        object[] arguments = new object[7];
        arguments[0] = name;
        arguments[1] = context;
        arguments[2] = options;
        arguments[3] = logger;
        arguments[4] = progress;
        arguments[5] = defaultLogger;
        arguments[6] = defaultProgress;
        DispatchTableBuilder dispatcher = LocalPool.Do();
        Stream code = LocalPool.airt();
        try
        {
            dispatcher.bolk(code, "?FI5KZEpdo", arguments);
        }
        finally
        {
            // Copying back in finally means the ref arguments reflect any changes even if the call
            // throws. Only the first five slots are copied back; the two defaults are input only.
            name = (string)arguments[0];
            context = (ContextHolder)arguments[1];
            options = (LogOptions)arguments[2];
            logger = (ILogger)arguments[3];
            progress = (IProgress<Tuple<int, string>>)arguments[4];
        }
    }
}
