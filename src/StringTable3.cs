using System;

public static class StringTable3
{
    private static readonly String[] Entries;

    static StringTable3()
    {
        // Six entries, filled once by the static constructor before the class is first used.
        Entries = new String[]{
        ResponseCacheTables.zeu(1526044978),
        ResponseCacheTables.zeu(334528279),
        ResponseCacheTables.zeu(123923456),
        ResponseCacheTables.zeu(549657388),
        ResponseCacheTables.zeu(1498160550),
        ResponseCacheTables.zeu(483620671)
};
    }
}
