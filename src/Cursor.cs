/*
 * A ConfigEntry bound to a PacketReader; the two-argument tag constructor passes false for
 * newFormat.
 */
using System;

internal class Cursor : ConfigEntry
{
    private readonly PacketReader reader;

    /// <summary>
    /// Unlike the other constructors, this one gives the base no tag.
    /// </summary>
    [Obsolete("WIll be removed")]
    public Cursor(PacketReader reader)
    {
        this.reader = reader;
    }

    internal Cursor(PacketReader reader, PacketTag tag)
        : this(reader, tag, false)
    {
    }

    internal Cursor(PacketReader reader, PacketTag tag, bool newFormat)
        : base(tag, newFormat)
    {
        this.reader = reader;
    }
}
