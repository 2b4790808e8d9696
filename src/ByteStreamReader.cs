using System;

internal partial class ByteStreamReader : AdapterBase
{
    private readonly byte[] data;

    public ByteStreamReader(byte[] data)
    {
        // A null array throws. The array is cloned, so later changes by the caller do not reach
        // this reader.
        this.data = ArrayHelper.Clone(data ?? throw new ArgumentNullException(StringTable.Get(2071110828)));
    }

    [Obsolete("Use 'X509ExtensionUtilities' methods instead")]
    public ByteStreamReader(ExpressionSource source)
    {
        data = ExtractBytes(source);
    }
}
