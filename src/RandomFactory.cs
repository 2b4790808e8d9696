/// <summary>
/// Hands out the random source to use: the one given, or a new default source.
/// </summary>
internal static class RandomFactory
{
    internal static KeyBuffer CreateDefault()
    {
        return new KeyBuffer();
    }

    internal static KeyBuffer GetOrCreate(KeyBuffer random)
    {
        return random ?? CreateDefault();
    }

    internal static KeyBuffer sql(KeyBuffer random)
    {
        return GetOrCreate(random);
    }
}
