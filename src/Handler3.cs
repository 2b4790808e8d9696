/*
 * Builds a handler from a ProtocolSession. The constructor turns the session's key identifier into
 * a ComparableKey, takes the key layout, the signature and encryption parameters and the
 * authorization from the session, and keeps ArrayHelper.Clone of its payload bytes as signature.
 * The protected copy constructor takes key, node, content and both node collections from the other
 * handler, but fetches the session-derived values again from that handler's session. Version reads
 * the session on every access.
 */
using System;
using System.IO;

internal sealed partial class Handler3
{
    private ComparableKey key;
    private IDefinition definition;
    private byte[] signature;
    private DataNode node;
    private byte[] content;
    private byte[] digest;
    private NodeCollection signedNodes;
    private NodeCollection unsignedNodes;
    private readonly bool detached;
    protected ProtocolSession source;
    protected ProviderWrapper keyLayout;
    protected ProviderWrapper authorization;
    protected readonly KeyParser signatureParams;
    protected readonly KeyParser encryptionParams;

    internal Handler3(ProtocolSession session, DataNode node, IDefinition definition, byte[] content)
    {
        source = session;
        key = new ComparableKey();
        this.node = node;
        // A null node marks the handler as detached.
        detached = node == null;
        try
        {
            KeyIdentifierExtension extension = session.GetKeyIdentifier();
            // A tagged identifier yields raw identifier bytes; otherwise the header's issuer and
            // the value of its serial are both added to the key.
            if (extension.IsTagged())
            {
                ByteStreamReader reader = ByteStreamReader.FromObject(extension.Identifier);
                key.SetKeyIdentifier(reader.ReadBytes(StringTable.Get(2071181369)));
            }
            else
            {
                HeaderInfo header = HeaderInfo.FromObject(extension.Identifier);
                key.Add(header.GetIssuer());
                key.Add(header.GetSerial().Value);
            }
        }
        catch (IOException)
        {
            throw new ArgumentException(StringTable.Get(2071121169));
        }
        keyLayout = session.GetKeyLayout();
        signatureParams = session.GetSignatureParams();
        encryptionParams = session.GetEncryptionParams();
        authorization = session.GetAuthorization();
        signature = ArrayHelper.Clone(session.GetPayload().GetBytes());
        this.definition = definition;
        this.content = content;
    }

    protected Handler3(Handler3 other)
    {
        source = other.source;
        definition = other.definition;
        node = other.node;
        detached = other.IsDetached();
        key = other.key;
        keyLayout = source.GetKeyLayout();
        signatureParams = source.GetSignatureParams();
        encryptionParams = source.GetEncryptionParams();
        authorization = source.GetAuthorization();
        signature = ArrayHelper.Clone(source.GetPayload().GetBytes());
        content = other.content;
        signedNodes = other.signedNodes;
        unsignedNodes = other.unsignedNodes;
    }

    public int Version => source.Version.ToInt32();
}
