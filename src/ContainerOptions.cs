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
}
