/// <summary>
/// Mutable holder whose Value property hands back and replaces its byte array directly, without
/// copying.
/// </summary>
internal sealed class BinaryPayload
{
    private string name;
    private byte[] value;

    public byte[] Value
    {
        get { return value; }
        set { this.value = value; }
    }
}
