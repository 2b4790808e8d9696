/// <summary>
/// A zeroed 128-bit prime field element.
/// </summary>
internal static class gnb
{
    internal static uint[] axlh()
    {
        return new uint[4];
    }
}
