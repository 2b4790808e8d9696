/*
 * Wraps a stream and, on construction, builds a cipher from a new container over a 16-byte buffer.
 * It reads the container's key pair, header identifier, provider and a 4-byte allocation, then
 * passes these to CipherNameTables.CreateCipher.
 */
using System.IO;

internal sealed class EncryptedStream : WrappedStreamBase
{
    internal KeyedGrouping cipher;
    internal KeyContainer2 container;
    private ProviderWrapper provider;
    private byte[] buffer;
    private NodeCollection firstNodes;
    private NodeCollection secondNodes;
    private bool isOpen;
    private bool isFinished;
    private ByteBuffer keyBuffer;

    public EncryptedStream(Stream stream) : base(stream)
    {
        isOpen = true;
        container = new KeyContainer2(BufferFactory.Allocate(16));
        KeyPair keyPair = container.GetKeyPair();
        // A container without a key pair leaves keyBuffer null.
        keyBuffer = keyPair == null ? null : new ByteBuffer(keyPair);
        KeyParser parser = KeyParser.Parse(container.GetHeader().GetIdentifier());
        provider = container.GetProvider();
        IStreamSource2 source = new StreamSource(container.GetFactory().Allocate(4).GetBytes());
        IStreamFactory factory = new CipherNameTables.BufferPayload(provider, source);
        cipher = CipherNameTables.CreateCipher(parser, factory);
    }
}
