using System.Collections.Generic;

public sealed class SampleSeries : DescribedItem2
{
    /// <summary>
    /// Samples stay sorted by their float key; lastValue starts as NaN.
    /// </summary>
    private readonly SortedList<float, double> samples = new SortedList<float, double>();
    private double lastValue = double.NaN;

    internal SampleSeries(int capacity) : base(capacity)
    {
    }

    internal SampleSeries()
    {
    }
}
