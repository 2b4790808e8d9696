/// <summary>
/// A packet holding encoded (compressed) data.
/// </summary>
internal sealed class EncodedDataPacket : ConfigEntry
{
}
