/// <summary>
/// Zeroed 256-bit prime field elements.
/// </summary>
internal static class WordFactory
{
    internal static uint[] Create()
    {
        return new uint[8];
    }

    internal static uint[] afbz()
    {
        return new uint[8];
    }
}
