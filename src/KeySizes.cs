/// <summary>
/// Fixes the key, salt and hash sizes at 32 and takes the other sizes from LookupTables3. TotalSize
/// is wfp plus wfo.
/// </summary>
internal static class KeySizes
{
    public static readonly int KeySize = 32;
    public static readonly int SaltSize = 32;
    public static readonly int HashSize = 32;
    public static readonly int MaxKeySize = LookupTables3.wfq;
    public static readonly int MinKeySize = LookupTables3.wfo;
    public static readonly int TotalSize = LookupTables3.wfp + LookupTables3.wfo;
}
