/// <summary>
/// A Huffman tree of <see cref="DeflateEngine"/> (its literal, distance and bit-length trees).
/// The engine's compression itself runs in SharpZipLib's deflater, which keeps its own trees.
/// </summary>
internal sealed class rz
{
}
