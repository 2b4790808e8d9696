/*
 * Reads one entry from a packet reader and keeps it only if it is a BoxedKey. It throws
 * IOException for any other entry, and also for a tagged key when tagged keys are rejected.
 */
using System.IO;

internal sealed class StructureReader : IItem
{
    private readonly BoxedKey key;

    internal StructureReader(PacketReader reader, bool rejectTagged)
    {
        ConfigEntry entry = reader.ReadEntry();
        BoxedKey boxedKey = entry as BoxedKey;
        if (boxedKey == null)
        {
            // The message ends with the entry's text, or with nothing when the reader returned
            // null.
            throw new IOException(StringTable.Get(2071109146) + ((entry == null) ? null : entry.ToString()));
        }
        if (rejectTagged && boxedKey.IsTagged())
        {
            throw new IOException(StringTable.Get(2071126279) + boxedKey.GetTag().ToString());
        }
        key = boxedKey;
    }
}
