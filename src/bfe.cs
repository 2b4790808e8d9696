/// <summary>
/// The running checksum of a <see cref="DeflateOptions"/> stream. The deflater and inflater keep
/// the zlib checksum themselves.
/// </summary>
internal sealed class bfe
{
}
