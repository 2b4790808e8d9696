/// <summary>
/// A zeroed 224-bit prime field element.
/// </summary>
internal static class crz
{
    internal static uint[] wfh()
    {
        return new uint[7];
    }
}
