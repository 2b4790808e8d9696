/// <summary>
/// Numeric error codes. They sit in two runs: 2308-2310, then 2321-2332.
/// </summary>
internal abstract class ErrorCodes2
{
    public static readonly int InvalidArgument = 2308;
    public static readonly int InvalidState = 2309;
    public static readonly int InvalidFormat = 2310;
    public static readonly int Overflow = 2321;
    public static readonly int Underflow = 2322;
    public static readonly int OutOfRange = 2323;
    public static readonly int Cancelled = 2324;
    public static readonly int Unsupported = 2325;
    public static readonly int Disposed = 2326;
    public static readonly int NotFound = 2327;
    public static readonly int Duplicate = 2328;
    public static readonly int Corrupt = 2329;
    public static readonly int Incomplete = 2330;
    public static readonly int Busy = 2331;
    public static readonly int Denied = 2332;
}
