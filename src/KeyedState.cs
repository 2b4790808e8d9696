/// <summary>
/// Holds a context, a size and a byte stream; its only constructor is private, so instances are
/// created only inside the class.
/// </summary>
internal sealed class KeyedState : IStreamBase
{
    private readonly Context context;
    private readonly int size;
    private readonly IByteStream stream;

    private KeyedState(Context context, int size, IByteStream stream)
    {
        this.context = context;
        this.size = size;
        this.stream = stream;
    }
}
