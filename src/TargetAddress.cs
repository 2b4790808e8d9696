/// <summary>
/// Target byte of a time-correlation packet.
/// </summary>
internal enum TargetAddress : byte
{
    None = 0,
}
