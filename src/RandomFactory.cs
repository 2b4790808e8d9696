/// <summary>
/// Supplies the random source to use: the caller's, or a fresh system-backed one.
/// </summary>
internal static class RandomFactory
{
    public static KeyBuffer sql(KeyBuffer random) => random ?? new KeyBuffer();
}
