/*
 * Reads one object from a PacketReader and keeps it only if it is a TaggedObject; any other
 * object, or none, raises an IOException that names it.
 */
using System.IO;

internal sealed class ObjectAdapter : IItem
{
    private readonly TaggedObject taggedObject;

    public ObjectAdapter(PacketReader reader)
    {
        DataObject obj = reader.ReadObject();
        taggedObject = obj as TaggedObject;
        if (taggedObject == null)
            throw new IOException(StringTable.Get(2071109146) + obj?.ToString());
    }
}
