/// <summary>
/// Keeps the byte array passed to its primary constructor, by reference.
/// </summary>
internal sealed class RawData(byte[] data) : fke
{
    private readonly byte[] data = data;
}
