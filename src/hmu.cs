/// <summary>
/// One read of a sweep step: the step and, once done, the values it returned.
/// </summary>
internal sealed class hmu
{
    public SweepScheduler.SweepStep step;

    public double?[] values;

    public hmu(SweepScheduler.SweepStep step)
    {
        this.step = step;
    }
}
