/*
 * A job producing ReleaseInfo, whose work method Run is passed to JobBase. Run packs its seven
 * arguments into an array, hands them with a stream and a text key to a builder from LocalPool,
 * and copies the first five back into the ref parameters.
 */
using System;
using System.IO;

using Microsoft.Extensions.Logging;

internal sealed class UpdateClient
    : JobBase<ReleaseInfo>
{
    public UpdateClient(ILogger logger, IProgress<Tuple<int, string>> progress)
        : base(Run, logger, progress)
    {
    }

    /// <summary>
    /// Asks the web API for the expected milestone release and the latest one.
    /// </summary>
    public System.Threading.Tasks.Task<ReleaseInfo> BeginCheckForExpectedMilestoneVersion()
    {
        // Returns the task from SendAsync without awaiting it.
        return SendAsync();
    }

    private static void Run(ref string text, ref ContextHolder context, ref LogOptions options, ref ILogger logger, ref IProgress<Tuple<int, string>> progress, ILogger fallbackLogger, IProgress<Tuple<int, string>> fallbackProgress)
    {
        // The slot order 0 to 6 must match the copy-back below. Only slots 0 to 4 are ref
        // parameters and read back.
        object[] args = new object[7];
        args[0] = text;
        args[1] = context;
        args[2] = options;
        args[3] = logger;
        args[4] = progress;
        args[5] = fallbackLogger;
        args[6] = fallbackProgress;
        DispatchTableBuilder builder = LocalPool.Do();
        Stream stream = LocalPool.airt();
        try
        {
            builder.bolk(stream, "fXJ5qZEpdg", args);
        }
        finally
        {
            // Runs in finally, so changes bolk made to the array reach the caller's ref variables
            // even when bolk throws.
            text = (string)args[0];
            context = (ContextHolder)args[1];
            options = (LogOptions)args[2];
            logger = (ILogger)args[3];
            progress = (IProgress<Tuple<int, string>>)args[4];
        }
    }
}
