/// <summary>
/// Mode byte of a GET_SEGMENT_INFO command (0 basic address info, 1 standard info, 2 mapping info).
/// </summary>
internal enum SegmentInfo : byte
{
    Address = 0,
    Standard = 1,
    Mapping = 2,
}
