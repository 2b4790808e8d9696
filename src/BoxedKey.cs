/// <summary>
/// A packet of a tag the reader has no class for: its tag and its body, read whole.
/// </summary>
internal sealed class BoxedKey : ConfigEntry
{
    private readonly byte[] contents;

    internal BoxedKey(PacketTag tag, PacketReader reader, bool newFormat)
        : base(tag, newFormat)
    {
        contents = reader.ReadAll();
    }

    /// <summary>
    /// Whether the tag is critical: RFC 9580 makes tags 0 to 39 critical (an implementation must
    /// not skip them) and 40 to 63 non-critical.
    /// </summary>
    internal bool IsTagged()
    {
        return (int)Tag <= 39;
    }

    internal PacketTag GetTag()
    {
        return Tag;
    }
}
