using System;
using System.IO;
using Microsoft.Extensions.Logging;

sealed class ArgumentBridge : JobBase<RequestArgs>
{
    public WeakArrayHolder<byte> PrimaryBuffer;
    public WeakArrayHolder<byte> SecondaryBuffer;
    public WeakArrayHolder<byte> TertiaryBuffer;

    public ArgumentBridge(ILogger logger, IProgress<Tuple<int, string>> progress)
        : base(Dispatch, logger, progress)
    {
    }

    private static void Dispatch(ref string name, ref ContextHolder context, ref LogOptions options, ref ILogger log, ref IProgress<Tuple<int, string>> reporter, ILogger logger, IProgress<Tuple<int, string>> progress)
    {
        // Arguments are boxed into one array for bolk. The first five are ref parameters and are
        // read back afterwards.
        var args = new object[7];
        args[0] = name;
        args[1] = context;
        args[2] = options;
        args[3] = log;
        args[4] = reporter;
        args[5] = logger;
        args[6] = progress;
        var builder = LocalPool.Do();
        Stream stream = LocalPool.airt();
        try
        {
            builder.bolk(stream, "!k,JDZEpe/", args);
        }
        finally
        {
            name = (string)args[0];
            context = (ContextHolder)args[1];
            options = (LogOptions)args[2];
            log = (ILogger)args[3];
            reporter = (IProgress<Tuple<int, string>>)args[4];
        }
    }
}
