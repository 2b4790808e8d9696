/// <summary>
/// One row of logged data: its time and one value a channel, in the column order of the log's
/// <see cref="IntervalTable.ColumnIndices"/>.
/// </summary>
public sealed class SampleGroup
{
    public double Time;

    public double[] Values;
}
