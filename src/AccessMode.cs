/// <summary>
/// Page access of a time-synchronisation event, the low three bits of its trigger byte.
/// </summary>
internal enum AccessMode : byte
{
    None = 0,
}
