/// <summary>
/// A message decoded from the bus: where it came from, its name, its frame counter and its bytes
/// (for XCP the packet, packet identifier first).
/// </summary>
internal sealed class DecodedPayload : TransportBase
{
    public App.Charting.BusType BusType;

    public string Name;

    public ushort Counter;

    public byte[] Data;

    public DecodedPayload()
    {
    }

    public DecodedPayload(ushort counter, byte[] data)
    {
        Counter = counter;
        Data = data;
    }

    protected override string GetText()
    {
        return BusType + "," + Name + "," + (Data == null ? string.Empty : System.Convert.ToHexString(Data));
    }
}
