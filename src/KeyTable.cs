/// <summary>
/// The block checksum state of a <see cref="Bzip2InputStream"/>. The stream's decoder checks each
/// block's checksum itself, so nothing is kept here.
/// </summary>
internal sealed class KeyTable
{
}
