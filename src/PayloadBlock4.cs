internal sealed partial class PayloadBlock4 : SizedBlob, IByteStore, IByteArrayWriter
{
    private bool flag;

    public PayloadBlock4(long size, byte[] data, bool flag)
        : base(size, data)
    {
        // The flag is applied through knk only after the base has taken size and data.
        this.knk(flag);
    }
}
