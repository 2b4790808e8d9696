/// <summary>
/// Holds an address, a byte stream and a singleton from construction, plus a done flag that starts
/// false.
/// </summary>
internal sealed class TransformContext : ICipher
{
    private readonly AddressBase address;

    private readonly IByteStream stream;

    private readonly SingletonBase singleton;

    private bool done;

    public TransformContext(AddressBase address, IByteStream stream, SingletonBase singleton)
    {
        this.address = address;
        this.stream = stream;
        this.singleton = singleton;
    }
}
