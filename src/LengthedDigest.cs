/// <summary>
/// Holds the data, turned into a source by DefaultProvider.FromBytes, and the length, wrapped by
/// NumberWrapper.FromInt32.
/// </summary>
internal sealed class LengthedDigest : AdapterBase
{
	private readonly DataSource2 source;

	private readonly NumberWrapper length;

	public LengthedDigest(byte[] data, int length)
	{
		source = DefaultProvider.FromBytes(data);
		this.length = NumberWrapper.FromInt32(length);
	}
}
