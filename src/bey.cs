/// <summary>
/// Octet strings from optional contents.
/// </summary>
internal static class bey
{
	/// <summary>
	/// The contents as a DER octet string; null stays null.
	/// </summary>
	public static DataSource2 pyb(byte[] contents)
	{
		return contents == null ? null : new DefaultProvider(contents);
	}
}
