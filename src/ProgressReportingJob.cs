/*
 * Job whose result is a Result2<KeyRecord>; its base receives the static Prepare callback along
 * with the logger and the progress sink.
 */
using System;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;

internal sealed class ProgressReportingJob : JobBase<Result2<KeyRecord>> {
    private System.Nullable<System.Guid> firstId;
    private System.Nullable<System.Guid> secondId;
    public ProgressReportingJob(ILogger logger, IProgress<Tuple<int, string>> progress)
        : base(Prepare, logger, progress)
    {
    }

    private static void Prepare(ref string name, ref ContextHolder context, ref LogOptions options, ref Microsoft.Extensions.Logging.ILogger logger, ref System.IProgress<System.Tuple<int, string>> progress, Microsoft.Extensions.Logging.ILogger fallbackLogger, System.IProgress<System.Tuple<int, string>> fallbackProgress) {
        // The seven arguments are packed into one array so a dispatcher, selected by a fixed
        // string and given a pooled stream, can read them and replace them.
        object[] arguments = new object[7];
        arguments[0] = name;
        arguments[1] = context;
        arguments[2] = options;
        arguments[3] = logger;
        arguments[4] = progress;
        arguments[5] = fallbackLogger;
        arguments[6] = fallbackProgress;
        DispatchTableBuilder dispatcher = LocalPool.Do();
        System.IO.Stream stream = LocalPool.GetStream();
        try {
            dispatcher.Invoke(stream, "#e.1KZEpbR", arguments);
        } finally {
            name = (string)arguments[0];
            context = (ContextHolder)arguments[1];
            options = (LogOptions)arguments[2];
            logger = (Microsoft.Extensions.Logging.ILogger)arguments[3];
            progress = (System.IProgress<System.Tuple<int, string>>)arguments[4];
        }
    }
}
