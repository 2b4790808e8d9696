/// <summary>
/// The symmetric primitive behind the post-quantum engines, with the block sizes of its two
/// output streams.
/// </summary>
internal abstract class bdq
{
    private readonly int stream128BlockBytes;
    private readonly int stream256BlockBytes;

    protected bdq(int stream128BlockBytes, int stream256BlockBytes)
    {
        this.stream128BlockBytes = stream128BlockBytes;
        this.stream256BlockBytes = stream256BlockBytes;
    }

    internal int GetBlockSize()
    {
        return stream128BlockBytes;
    }

    internal int __n284e79e9e39858773aa23f6d()
    {
        return stream128BlockBytes;
    }

    internal int GetWideBlockSize()
    {
        return stream256BlockBytes;
    }
}
