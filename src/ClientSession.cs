/// <summary>
/// Client-side block processor that keeps a 20-byte hash output alongside a signer and a key
/// buffer.
/// </summary>
internal sealed class ClientSession : IBlockProcessor
{
    private DigestProvider provider;
    private KeyInfo keyInfo;
    private SignerState signer;
    private byte[] buffer;
    private bool initialized;
    private KeyBuffer keyBuffer;
    private static readonly byte[] padding;
    private readonly IByteStream digest = new HashState4();
    private readonly byte[] hash = new byte[20];
    public ClientSession()
    {
    }
}
