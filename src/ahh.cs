/// <summary>
/// A zeroed 192-bit prime field element.
/// </summary>
internal static class ahh
{
    internal static uint[] myu()
    {
        return new uint[6];
    }
}
