/// <summary>
/// A pair of ints: an ASN.1 tag class and tag number.
/// </summary>
internal readonly struct SizePair
{
    public readonly int First;
    public readonly int Second;

    private SizePair(int first, int second)
    {
        First = first;
        Second = second;
    }

    public static SizePair Create(int first, int second)
    {
        return new SizePair(first, second);
    }
}
