/// <summary>
/// Holds a number, name, label, description, offset, scale, unit, preferences and two limits. Both
/// limits start as NaN rather than zero, so any comparison against them is false until real limits
/// are assigned.
/// </summary>
internal sealed class RecordEntry
    : DescribedBase
{
    private ushort number;
    private string name;
    private string label;
    private string description;
    private double offset;
    private double scale;
    private string unit;
    private Preferences preferences;
    private double lowerLimit = double.NaN;
    private double upperLimit = double.NaN;

    internal RecordEntry()
    {
    }

    internal RecordEntry(int id)
        : base(id)
    {
    }
}
