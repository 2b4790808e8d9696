/*
 * Describes one ECU operation to run: the command, an optional callback taking the request, a
 * retry flag and a result. The result starts as Fail until something sets it, and ToString reports
 * the message for that result.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;

public class EcuRequest
{
    public EcuCommand Command;

    public delegate void EcuCallback(EcuRequest request);
    public EcuCallback Callback;

    public bool AutoRetry;
    /// <summary>
    /// Defaults to Fail, so a request that is never completed reports failure.
    /// </summary>
    public EcuErrors.EcuError Result = EcuErrors.EcuError.Fail;

    public enum EcuCommand
    {
        ConnectToEcu = 0,
        ConnectWithRetries = 1,
        ReconnectToEcu = 2,
        DisconnectEcu = 3,
        RebootEcu = 4,
        ProgramEcu = 5,
        ReadEcuSegments = 6,
        ReadMeasurements = 7,
        WriteCharacteristic = 8,
        WriteAxis = 9,
        StartCrankCamOffsetOperation = 10,
    }
    /// <summary>
    /// autoRetry is false when the caller omits it.
    /// </summary>
    public EcuRequest(EcuCommand command, EcuCallback callback, bool autoRetry = false)
    {
        Command = command;
        Callback = callback;
        AutoRetry = autoRetry;
    }

    /// <summary>
    /// The message of the request's result, as the failure boxes show it.
    /// </summary>
    public override string ToString()
    {
        return EcuErrors.GetMessage(Result);
    }
}
