/// <summary>
/// A zeroed 571-bit binary field element.
/// </summary>
internal static class RandomFieldSource
{
    internal static ulong[] Create()
    {
        return new ulong[9];
    }
}
