/// <summary>
/// Keeps an input stream together with a caller-given limit, alongside a shared MaxLength of
/// 2097152, which is 2^21.
/// </summary>
internal sealed class BoundedStreamReader
{
    private readonly System.IO.Stream input;

    private readonly int limit;

    public BoundedStreamReader(System.IO.Stream inStr, int limit)
    {
        this.input = inStr;
        this.limit = limit;
    }

    public static readonly int MaxLength = 2097152;
}
