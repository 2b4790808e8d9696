/// <summary>
/// Reads the four-byte big-endian length that OpenPGP packets put before a counted field.
/// </summary>
internal static class LengthReader
{
	public static long Read(PacketReader reader)
	{
		return ((long)reader.ReadRequiredByte() << 24) | ((long)reader.ReadRequiredByte() << 16) | ((long)reader.ReadRequiredByte() << 8) | reader.ReadRequiredByte();
	}
}
