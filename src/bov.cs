/// <summary>
/// A zeroed 160-bit prime field element.
/// </summary>
internal static class bov
{
    internal static uint[] rrz()
    {
        return new uint[5];
    }
}
