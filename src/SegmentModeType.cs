/// <summary>
/// Segment mode of a time-synchronisation event, bits 3 and 4 of its trigger byte.
/// </summary>
internal enum SegmentModeType : byte
{
    None = 0,
}
