/// <summary>
/// A message decoded from the bus: where it came from, its name and its bytes.
/// </summary>
internal sealed class DecodedPayload : TransportBase
{
    public App.Charting.BusType BusType;

    public string Name;

    public byte[] Data;

    protected override string GetText()
    {
        return BusType + "," + Name + "," + (Data == null ? string.Empty : System.Convert.ToHexString(Data));
    }
}
