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

    /// <summary>
    /// The key identifier of a public key: the SHA-1 hash of its key bits.
    /// </summary>
    private static byte[] ExtractBytes(ExpressionSource source)
    {
        return System.Security.Cryptography.SHA1.HashData(source.GetKeyData().__n9cc6493811c0da9682da5435());
    }
}
