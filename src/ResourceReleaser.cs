/// <summary>
/// A deflate stream made through either base constructor; its Dispose passes the disposing flag to
/// bmic.
/// </summary>
internal sealed class ResourceReleaser : DeflateStreamBase
{
    public ResourceReleaser(System.IO.Stream stream, DeflateOptions options)
        : base(stream, options)
    {
    }

    public ResourceReleaser(System.IO.Stream stream, int level, bool noWrap)
        : base(stream, level, noWrap)
    {
    }

    protected override void Dispose(bool disposing)
    {
        bmic(disposing);
    }
}
