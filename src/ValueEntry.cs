/// <summary>
/// One entry of a SegmentSet2.
/// </summary>
internal sealed class ValueEntry
{
}
