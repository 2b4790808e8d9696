/// <summary>
/// The header of a SegmentSet2 segment.
/// </summary>
internal sealed class SegmentHeader
{
}
