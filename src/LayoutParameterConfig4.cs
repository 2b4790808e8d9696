using System.Collections.Generic;

/// <summary>
/// The saved settings of a dial gauge on a predefined page: limits, scale divisions, the arc it
/// sweeps and its coloured ranges.
/// </summary>
public sealed class LayoutParameterConfig4 : LayoutParameter
{
    public LayoutParameterConfig4()
    {
    }

    public string Label { get; set; }

    public double MinValue { get; set; }

    public double MaxValue { get; set; }

    public int DivisionCount { get; set; }

    public double DivisionFactor { get; set; }

    public int ArcStart { get; set; }

    public int ArcSweep { get; set; }

    public List<RangeDefinition> RangeDefinitions { get; set; }
}
