/// <summary>
/// A request that works on the whole tune: read it from the control unit (Refresh), write it
/// (WriteEntire), or write what live tuning needs and turn live tuning on (LiveTuning,
/// ActivateLiveTuning).
/// </summary>
internal sealed class PendingAction : EcuRequest
{
    public enum PendingActionKind
    {
        Refresh = 0,
        WriteEntire = 1,
        LiveTuning = 2,
        ActivateLiveTuning = 3
    }

    public PendingActionKind Kind;

    public PendingAction(PendingActionKind kind, EcuRequest.EcuCallback callback, bool autoRetry = false)
        : base(kind == PendingActionKind.Refresh ? EcuRequest.EcuCommand.ReadEcuSegments : EcuRequest.EcuCommand.WriteCharacteristic, callback, autoRetry)
    {
        Kind = kind;
    }
}
