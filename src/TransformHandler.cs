/*
 * Key transform that builds an algorithm identifier from a digest node and a scheme node, then
 * sets up a cipher stream for encryption or decryption with the given parameters.
 */
using IxroTec.UI.Eldevo;

internal sealed class TransformHandler : SourceHandle, IKeyTransform {
    private readonly ProviderWrapper algorithm;
    private readonly BlockCipherTransform transform;
    public TransformHandler(bool forEncryption, KeyInfo parameters, DataNode digestId, DataNode schemeId) {
        ProviderWrapper digestAlgorithm = new ProviderWrapper(digestId, (AdapterBase)NullValues.Instance);
        ProviderWrapper schemeAlgorithm;
        // The Primary and Secondary schemes are wrapped bare; any other scheme is nested under
        // ConstantTypes.Node02 with a null parameter of its own.
        if (schemeId.Matches((CertificateIdentifier)CatalogNodes.Primary) || schemeId.Matches((CertificateIdentifier)CatalogNodes.Secondary)) {
            schemeAlgorithm = new ProviderWrapper(schemeId);
        } else {
            schemeAlgorithm = new ProviderWrapper(ConstantTypes.Node02, (AdapterBase)new ProviderWrapper(schemeId, (AdapterBase)NullValues.Instance));
        }
        algorithm = new ProviderWrapper(ConstantTypes.Node01, (AdapterBase)new CombinedPolicy(digestAlgorithm, schemeAlgorithm));
        transform = new CipherStream((BlockCipherTransform)new Streamer(), IdentifierLookup.Resolve(digestId), IdentifierLookup.Resolve(schemeId), (byte[])null);
        // Init runs last, after the stream has been built with the digest and scheme resolved from
        // their nodes.
        transform.Init(forEncryption, parameters);
    }
}
