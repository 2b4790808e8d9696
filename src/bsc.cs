/// <summary>
/// Argument checks of the crypto code.
/// </summary>
internal static class bsc
{
    /// <summary>Throws <see cref="System.ArgumentNullException"/> naming <paramref name="name"/> when <paramref name="value"/> is null.</summary>
    internal static void sda(object value, string name)
    {
        if (value == null)
            throw new System.ArgumentNullException(name);
    }
}
