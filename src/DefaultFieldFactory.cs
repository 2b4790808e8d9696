/// <summary>
/// A zeroed 113-bit binary field element.
/// </summary>
internal static class DefaultFieldFactory
{
    internal static ulong[] Create()
    {
        return new ulong[2];
    }
}
