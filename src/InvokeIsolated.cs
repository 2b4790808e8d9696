using System;
using IxroTec.UI.Eldevo;
using Microsoft.Extensions.Logging;

internal sealed class InvokeIsolated : JobBase<Pair2<string, object>>
{
    private TaskHandle first;
    private TaskRunner runner;
    private ParsedId id;
    private TaskHandle second;
    private TaskHandle third;
    public InvokeIsolated(ILogger logger, IProgress<Tuple<int, string>> progress)
        : base(Run, logger, progress)
    {
    }

    private static void Run(ref string name, ref ContextHolder context, ref LogOptions options, ref ILogger logger, ref IProgress<Tuple<int, string>> progress, ILogger fallbackLogger, IProgress<Tuple<int, string>> fallbackProgress)
    {
        // The by-ref arguments are boxed into an array for the dispatcher; the first five are
        // copied back in finally, even if execution throws.
        object[] locals = new object[7] { name, context, options, logger, progress, fallbackLogger, fallbackProgress };
        DispatchTableBuilder builder = LocalPool.Do();
        System.IO.Stream stream = LocalPool.GetStream();
        try { builder.Execute(stream, "@CEPNZEpc/", locals); }
        finally { name = (string)locals[0]; context = (ContextHolder)locals[1]; options = (LogOptions)locals[2]; logger = (ILogger)locals[3]; progress = (IProgress<Tuple<int, string>>)locals[4]; }
    }
}
