/// <summary>
/// A byte blob labelled with an integer tag. The array is stored as given, not copied.
/// </summary>
internal sealed class KeyedBlob
{
    private readonly int tag;
    private readonly byte[] data;
    public KeyedBlob(int tag, byte[] data)
    {
        this.tag = tag;
        this.data = data;
    }
}
