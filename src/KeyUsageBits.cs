/// <summary>
/// A key-flags entry over raw bytes that exposes four single-bit byte masks, 1, 2, 4 and 8.
/// </summary>
internal sealed class KeyUsageBits : EntryKey
{
    public static readonly byte BitOne = 1;

    public static readonly byte BitTwo = 2;

    public static readonly byte BitFour = 4;

    public static readonly byte BitEight = 8;

    public KeyUsageBits(bool critical, bool isLongLength, byte[] data)
        : base(KeyKind.KeyFlags, critical, isLongLength, data)
    {
    }
}
