/// <summary>
/// Keyed hash over a digest; its code is as long as the digest's output.
/// </summary>
internal class flp
{
    private readonly IByteStream digest;

    public flp(IByteStream digest)
    {
        this.digest = digest;
    }

    /// <summary>Size of the code in bytes.</summary>
    public int __n028629f242c8a70f6a425e45() => digest.GetSize();
}
