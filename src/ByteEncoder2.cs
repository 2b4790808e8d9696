/*
 * Creates a gtl from 256, then passes the byte range and the seed to azvd.
 */
#nullable enable
internal sealed partial class ByteEncoder2
{
    private readonly gtl table = new gtl(256);

    public ByteEncoder2(byte[] data, int offset, int length, byte seed)
    {
        azvd(data, offset, length, seed);
    }
}
