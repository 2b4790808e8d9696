/// <summary>
/// Zeroed field elements of the given number of 32-bit words.
/// </summary>
internal static class hso
{
    internal static uint[] bbsz(int count)
    {
        return new uint[count];
    }
}
