using System;

sealed class ProgressMapper : IProgress<Tuple<long, long>>
{
    private readonly IProgress<Tuple<int, string>> target;

    public ProgressMapper(IProgress<Tuple<int, string>> progress)
    {
        target = progress;
    }

    public void Report(Tuple<long, long> value)
    {
        // Equal values report 100 directly, which also covers 0 of 0, where the division would
        // give NaN.
        if (value.Item1 == value.Item2)
        {
            target?.Report(new Tuple<int, string>(100, TextTables3.aztg(81899424)));
            return;
        }
        // The percent is truncated toward zero, so 999 of 1000 gives 99.
        target?.Report(new Tuple<int, string>((int)((double)value.Item1 / (double)value.Item2 * 100), TextTables3.aztg(1030578980) + Formatter.aixb(value.Item1, TextTables3.aztg(1467157177)) + TextTables3.aztg(295473124) + Formatter.aixb(value.Item2, TextTables3.aztg(1603348690))));
    }
}
