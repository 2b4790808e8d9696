/// <summary>
/// The state of one feature flag of a status packet (PacketHeader): its value, or Unavailable
/// when the packet says the flag is not available.
/// </summary>
internal enum akp
{
    Off,
    On,
    Unavailable
}
