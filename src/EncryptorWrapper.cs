/// <summary>
/// Keeps the byte stream passed to its constructor in a read-only field.
/// </summary>
internal sealed class EncryptorWrapper : BaseWrapper
{
    private readonly IByteStream stream;

    public EncryptorWrapper(IByteStream stream)
    {
        this.stream = stream;
    }
}
