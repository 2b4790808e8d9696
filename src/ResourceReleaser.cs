internal sealed class ResourceReleaser : DeflateStreamBase
{
    /// <summary>
    /// All disposal is handed to bmic; base.Dispose is not called here.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        bmic(disposing);
    }
}
