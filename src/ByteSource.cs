/// <summary>
/// Holds a byte array and rejects null. With copy false the caller's array is kept by reference, so
/// later writes to it show through.
/// </summary>
internal sealed class ByteSource : Binary
{
    private readonly byte[] data;

    internal ByteSource(byte[] data, bool copy)
    {
        if (data == null)
        {
            throw new System.ArgumentNullException(StringTable.vqk(2071188547));
        }
        this.data = copy ? ArrayHelper.bkyb(data) : data;
    }

    internal sealed class ByteSourceFactory : ValueProvider
    {
        internal static readonly ValueProvider Empty = new ByteSource.ByteSourceFactory();
    }
}
