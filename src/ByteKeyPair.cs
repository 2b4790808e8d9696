/// <summary>
/// Keeps the two byte arrays given to its primary constructor in private read-only fields.
/// </summary>
internal sealed class ByteKeyPair(byte[] first, byte[] second)
{
    private readonly byte[] firstKey = first;

    private readonly byte[] secondKey = second;
}
