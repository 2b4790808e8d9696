using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

/// <summary>
/// [ThreadStatic] fields start as null on every thread, because a field initialiser would run only
/// once.
/// </summary>
internal sealed class ThreadContext
{
    [ThreadStatic]
    private static Stream stream;
    [ThreadStatic]
    private static EncoderState encoderState;
    [ThreadStatic]
    private static DecoderState decoderState;
    /// <summary>
    /// This field is not [ThreadStatic], so a single value is shared by all threads, unlike the
    /// three fields above.
    /// </summary>
    private static int? threadId;
}
