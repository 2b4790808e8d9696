/// <summary>
/// Passes the LZMA package's progress (bytes in, bytes out) on to an IProgressReporter.
/// </summary>
internal sealed class CodeProgress : SharpCompress.Compressors.LZMA.ICodeProgress
{
    public CodeProgress(IProgressReporter reporter)
    {
        this.reporter = reporter;
    }

    private readonly IProgressReporter reporter;

    public void SetProgress(long inSize, long outSize) => this.reporter.Report(inSize, outSize);
}
