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

    /// <summary>
    /// The index of the last sample whose time (in 100 ns ticks) is at or before the given one,
    /// or -1 when there is none.
    /// </summary>
    internal int FindIndex(long ticks)
    {
        IList<float> keys = samples.Keys;
        int low = 0;
        int high = keys.Count - 1;
        int found = -1;
        while (low <= high)
        {
            int middle = (low + high) / 2;
            if (keys[middle] <= ticks)
            {
                found = middle;
                low = middle + 1;
            }
            else
            {
                high = middle - 1;
            }
        }
        return found;
    }

    /// <summary>
    /// The time and value of one sample; an index out of range gives the last value seen, NaN at first.
    /// </summary>
    internal void ReadPoint(int index, ref DoublePair point)
    {
        if (index < 0 || index >= samples.Count)
        {
            point = new DoublePair(double.NaN, lastValue);
            return;
        }
        lastValue = samples.Values[index];
        point = new DoublePair(samples.Keys[index], lastValue);
    }
}
