/// <summary>
/// A hash-based signature tree profile: the height of its tree.
/// </summary>
internal sealed class CipherProfile
{
    private readonly int height;

    internal CipherProfile(int height)
    {
        this.height = height;
    }

    internal int blzu()
    {
        return height;
    }
}
