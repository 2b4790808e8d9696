/// <summary>
/// Server-side block processor with a 20-byte hash output and a signer.
/// </summary>
internal sealed class ServerSession : IBlockProcessor
{
    private DigestProvider provider;
    private CodeBase code;
    private SignerState signer;
    private byte[] buffer;
    private bool initialized;
    private static readonly byte[] padding;
    private readonly IByteStream digest = new HashState4();
    private readonly byte[] hash = new byte[20];
    public ServerSession()
    {
    }
}
