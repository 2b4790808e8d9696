/// <summary>
/// Pairs an inner adapter with a certificate identifier: a resolver supplies its own key, while a
/// context binding gets a new non-explicit key value built from it.
/// </summary>
internal sealed class EncodedWrapper : AdapterBase, ICertificateStore
{
    private readonly AdapterBase inner;

    private readonly CertificateIdentifier identifier;

    public EncodedWrapper(NameResolver resolver)
    {
        inner = resolver;
        identifier = inner.GetKey();
    }

    public EncodedWrapper(ContextBinding3 binding)
    {
        inner = binding;
        identifier = new CertificateKeyValue(isExplicit: false, 0, inner);
    }
}
