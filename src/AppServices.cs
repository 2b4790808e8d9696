/*
 * Holds process-wide state as public static fields: a logger, a cancellation source, a
 * StringHandleCache and eight OptionalId stage values. Any code can assign them, and every reader
 * sees the last assignment.
 */
using Microsoft.Extensions.Logging;
using System.Threading;

static class AppServices
{
    public static ILogger Logger;
    public static CancellationTokenSource CancellationSource;
    public static StringHandleCache Host;
    public static OptionalId FirstStage;
    public static OptionalId SecondStage;
    public static OptionalId ThirdStage;
    public static OptionalId FourthStage;
    public static OptionalId FifthStage;
    public static OptionalId SixthStage;
    public static OptionalId SeventhStage;
    public static OptionalId EighthStage;
}
