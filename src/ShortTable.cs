/// <summary>
/// A fixed table of 256 signed 16-bit entries.
/// </summary>
internal sealed class ShortTable
{
    internal readonly short[] Table = new short[256];
}
