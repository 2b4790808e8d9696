/// <summary>
/// Wraps a non-null byte array, cloning it when asked to, and exposes a shared holder instance
/// through the nested InstanceHolder.
/// </summary>
internal sealed class ByteEncoder : EncodedValue {
    private static readonly char[] Alphabet;
    private readonly byte[] data;
    internal ByteEncoder(byte[] data, bool copy) {
        if (data == null) {
            throw new System.ArgumentNullException(StringTable.Get(2071189268));
        }
        this.data = copy ? ArrayHelper.Clone(data) : data;
    }
    internal sealed class InstanceHolder : HolderBase {
        internal static readonly HolderBase Instance = new ByteEncoder.InstanceHolder();
    }
}
