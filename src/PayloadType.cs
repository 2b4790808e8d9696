/// <summary>
/// Payload kind byte of a time-synchronisation event.
/// </summary>
internal enum PayloadType : byte
{
    None = 0,
}
