/// <summary>
/// The tune's measurement sweep (the data logger's scheduler).
/// </summary>
public sealed partial class Tune
{
    private SweepScheduler sweepScheduler;
}
