/// <summary>
/// Holds six byte blocks and optional public data. One constructor takes the blocks separately,
/// passing each through ArrayHelper.Clone. The other slices them from one encoded array, using
/// sizes from the parameters' config.
/// </summary>
internal sealed class KeyPackage : ValueHolder2 {
    internal byte[] FirstBlock;
    internal byte[] SecondBlock;
    internal byte[] ThirdBlock;
    internal byte[] FourthBlock;
    internal byte[] FifthBlock;
    internal byte[] SixthBlock;
    private byte[] publicData;
    public KeyPackage(Params parameters, byte[] first, byte[] second, byte[] third, byte[] fourth, byte[] fifth, byte[] sixth, byte[] publicData) : base(true, parameters) {
        FirstBlock = ArrayHelper.Clone(first);
        SecondBlock = ArrayHelper.Clone(second);
        ThirdBlock = ArrayHelper.Clone(third);
        FourthBlock = ArrayHelper.Clone(fourth);
        FifthBlock = ArrayHelper.Clone(fifth);
        SixthBlock = ArrayHelper.Clone(sixth);
        this.publicData = ArrayHelper.Clone(publicData);
    }
    public KeyPackage(Params parameters, byte[] encoded, Metadata metadata) : base(true, parameters) {
        Config config = parameters.GetConfig(null);
        int offset = 0;
        // The first three blocks have fixed lengths of 32, 32 and 64, so the variable-length
        // blocks start at offset 128.
        FirstBlock = ArrayHelper.CopyRange(encoded, 0, 32);
        offset += 32;
        SecondBlock = ArrayHelper.CopyRange(encoded, offset, offset + 32);
        offset += 32;
        ThirdBlock = ArrayHelper.CopyRange(encoded, offset, offset + 64);
        offset += 64;
        // For example, with 3 columns, 3 rows and 128 packed bytes, the fourth block covers 128 to
        // 512, the fifth 512 to 896, and the sixth 896 to 2144.
        int length = config.ColumnCount() * config.PackedEtaBytes();
        FourthBlock = ArrayHelper.CopyRange(encoded, offset, offset + length);
        offset += length;
        length = config.RowCount() * config.PackedEtaBytes();
        FifthBlock = ArrayHelper.CopyRange(encoded, offset, offset + length);
        offset += length;
        length = config.RowCount() * 416;
        SixthBlock = ArrayHelper.CopyRange(encoded, offset, offset + length);
        // Without metadata, publicData stays null.
        if (metadata != null) {
            publicData = ArrayHelper.Clone(metadata.GetEncoded());
        }
    }
}
