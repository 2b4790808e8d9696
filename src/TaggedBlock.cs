/// <summary>
/// Public, mutable tag, length and data fields. Length is stored as given and is not compared with
/// the size of Data.
/// </summary>
internal sealed class TaggedBlock : IStreamReader
{
    public byte Tag;
    public uint Length;
    public byte[] Data;

    public TaggedBlock(byte tag, uint length, byte[] data)
    {
        Tag = tag;
        Length = length;
        Data = data;
    }
}
