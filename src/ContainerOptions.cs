internal sealed class ContainerOptions
    : IResettable
{
    private readonly bool leaveOpen;
    /// <summary>
    /// stream starts null; only leaveOpen is fixed at construction.
    /// </summary>
    private CompressionStream stream;

    public ContainerOptions(bool leaveOpen)
    {
        this.leaveOpen = leaveOpen;
    }

    /// <summary>
    /// Finishes and flushes the open literal data packet, if any; a second call does nothing.
    /// </summary>
    public void Reset()
    {
        if (stream != null)
        {
            stream.Finish();
            stream.Flush();
            stream = null;
        }
    }
}
