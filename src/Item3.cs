/// <summary>
/// Wraps a Binary payload: the public constructor makes a BytePayload from a string, and the
/// private one stores any payload it is given.
/// </summary>
internal sealed class Item3 : AdapterBase, ICertificateStore, ITextValue
{
    private readonly Binary payload;

    private Item3(Binary payload)
    {
        this.payload = payload;
    }

    public Item3(string value)
    {
        payload = new BytePayload(value);
    }
}
