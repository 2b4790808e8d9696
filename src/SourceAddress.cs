/// <summary>
/// Source byte of a time-correlation packet.
/// </summary>
internal enum SourceAddress : byte
{
    None = 0,
}
