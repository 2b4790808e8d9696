/// <summary>
/// One XCP packet taken out of its transport frame: the frame counter and the packet bytes
/// (packet identifier first).
/// </summary>
internal sealed class DecodedPayload
{
    public ushort Counter;
    public byte[] Data;

    public DecodedPayload(ushort counter, byte[] data)
    {
        Counter = counter;
        Data = data;
    }
}
