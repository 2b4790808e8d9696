/// <summary>
/// A zeroed 163-bit binary field element.
/// </summary>
internal static class WordArray
{
    internal static ulong[] Create()
    {
        return new ulong[3];
    }
}
