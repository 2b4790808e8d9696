/// <summary>
/// A cipher built from an ExternalDescriptor. The constructor requires both the descriptor and its
/// uen() value, takes key bytes and a byte stream from that value, and keeps the flag. Endpoint,
/// handler, key buffer and schedule start null.
/// </summary>
internal sealed class CertificateReader2 : ICipher
{
    private readonly ExternalDescriptor descriptor;
    private readonly byte[] keyBytes;
    private readonly IByteStream stream;
    private readonly bool flag;
    private readonly CertificateReader2.BufferStream buffer = new CertificateReader2.BufferStream();
    private Endpoint endpoint;
    private ChannelHandler handler;
    private KeyBuffer keyBuffer;
    private CipherSchedule schedule;

    public CertificateReader2(ExternalDescriptor descriptor, bool flag)
    {
        if (descriptor == null)
        {
            throw new System.ArgumentNullException(StringTable.vqk(2071061251));
        }
        // uen() is called again for the key bytes and for the stream, so it is checked here before
        // either step uses it.
        if (descriptor.uen() == null)
        {
            throw new System.ArgumentException(StringTable.vqk(2071061310), StringTable.vqk(2071060703));
        }
        this.descriptor = descriptor;
        this.keyBytes = descriptor.uen().sxb(StringTable.vqk(2071181369));
        this.stream = bul.bktx(descriptor.uen());
        this.flag = flag;
    }

    private sealed class BufferStream : System.IO.MemoryStream
    {
        private int position;
    }
}
