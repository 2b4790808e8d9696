/// <summary>
/// A zeroed 131-bit binary field element.
/// </summary>
internal static class FieldWords
{
    internal static ulong[] Create()
    {
        return new ulong[3];
    }
}
