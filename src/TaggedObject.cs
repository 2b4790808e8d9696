/// <summary>
/// A packet read whole that carries its tag (such as a marker packet).
/// </summary>
internal abstract class TaggedObject : AttributeBase
{
    protected TaggedObject(PacketTag tag)
        : base(tag)
    {
    }
}
