/// <summary>
/// The value range of a plot's height: the level at its top edge and the level at its bottom
/// edge. It reads as its top level, so (level - range) * height / range.bdky() is the level's y.
/// </summary>
public readonly struct LevelRange
{
    public LevelRange(double top, double bottom)
    {
        Top = top;
        Bottom = bottom;
    }

    public double Top { get; }

    public double Bottom { get; }

    /// <summary>
    /// The change of level from the top edge to the bottom edge (negative when higher levels are
    /// drawn above lower ones).
    /// </summary>
    public double bdky()
    {
        return Bottom - Top;
    }

    public static implicit operator double(LevelRange range)
    {
        return range.Top;
    }
}
