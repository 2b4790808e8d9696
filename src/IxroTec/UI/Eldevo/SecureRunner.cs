/*
 * Defines a job that does its work in Run; the constructor passes Run, the logger and progress to
 * JobBase. Run packs its seven arguments into an array and hands it, together with a stream from
 * LocalPool, to the builder's Invoke. In finally, it copies the first five array entries back into
 * the ref parameters, so changes made by Invoke reach the caller even when Invoke throws.
 */
using System;

namespace IxroTec.UI.Eldevo;

internal sealed class SecureRunner : JobBase<Result2<Payload3>>
{
	public SecureRunner(Microsoft.Extensions.Logging.ILogger logger, IProgress<Tuple<int, string>> progress)
		: base(Run, logger, progress)
	{
	}

	private static void Run(ref string repertoryExtension, ref ContextHolder repertory, ref LogOptions logPath, ref Microsoft.Extensions.Logging.ILogger defaultLog, ref IProgress<Tuple<int, string>> progressCallback, Microsoft.Extensions.Logging.ILogger fallbackLog, IProgress<Tuple<int, string>> fallbackProgress)
    {
        // Indices 0 to 4 mirror the ref parameters and are copied back afterwards. Indices 5 and 6
        // hold by-value arguments and are not read back.
        object[] obj = new object[7]
        {
            repertoryExtension,
            repertory,
            logPath,
            defaultLog,
            progressCallback,
            fallbackLog,
            fallbackProgress
        };
        // The builder and the stream both come from LocalPool and are taken before the try block.
        DispatchTableBuilder builder = LocalPool.Do();
        System.IO.Stream stream = LocalPool.GetStream();
        try
        {
            builder.Invoke(stream, "aL8I`ZEpdL", obj);
        }
        finally
        {
            // Each entry is cast back to its parameter's type. A value of another type placed
            // there by Invoke would throw InvalidCastException at this point.
            repertoryExtension = (string)obj[0];
            repertory = (ContextHolder)obj[1];
            logPath = (LogOptions)obj[2];
            defaultLog = (Microsoft.Extensions.Logging.ILogger)obj[3];
            progressCallback = (IProgress<Tuple<int, string>>)obj[4];
        }
    }
}
