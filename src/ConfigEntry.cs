/// <summary>
/// An OpenPGP packet: its tag and whether it came in the new (RFC 4880) length format.
/// </summary>
internal abstract class ConfigEntry : DataObject
{
    private readonly PacketTag tag;
    private readonly bool newFormat;

    protected ConfigEntry()
        : this(PacketTag.Reserved, false)
    {
    }

    internal ConfigEntry(PacketTag tag)
        : this(tag, false)
    {
    }

    internal ConfigEntry(PacketTag tag, bool newFormat)
    {
        this.tag = tag;
        this.newFormat = newFormat;
    }

    public PacketTag Tag => tag;

    public bool HasNewFormat()
    {
        return newFormat;
    }
}
