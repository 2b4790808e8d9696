/// <summary>
/// A packet whose whole body is read into the packet object (as opposed to a packet that
/// streams its body, see <see cref="Cursor"/>).
/// </summary>
internal abstract class AttributeBase : ConfigEntry
{
    internal AttributeBase(PacketTag tag)
        : base(tag)
    {
    }

    internal AttributeBase(PacketTag tag, bool newFormat)
        : base(tag, newFormat)
    {
    }
}
