internal class Pbkdf2
{
	/// <summary>
	/// The first three bytes as a big-endian number.
	/// </summary>
	internal static int ReadUInt24(byte[] bytes)
	{
		return (bytes[0] << 16) | (bytes[1] << 8) | bytes[2];
	}
}
