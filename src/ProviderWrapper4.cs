using System.Collections.Generic;

internal sealed class ProviderWrapper4 : AdapterBase, ICertificateStore
{
    private readonly AdapterBase inner;
    public ProviderWrapper4(HeaderInfo header)
    {
        inner = header ?? throw new System.ArgumentNullException(StringTable.Get(2071191961));
    }
    public ProviderWrapper4(ByteStreamReader reader)
    {
        // Tag 0 marks a reader source and tag 1 a binding source. Both are wrapped with false as
        // the first argument.
        inner = new CertificateKeyValue(false, 0, (AdapterBase)reader);
    }
    public ProviderWrapper4(RecordBinding binding)
    {
        inner = new CertificateKeyValue(false, 1, (AdapterBase)binding);
    }
    public AdapterBase ID
    {
        get
        {
            return inner;
        }
    }

    /// <summary>
    /// A choice: it encodes as the alternative it holds.
    /// </summary>
    public override CertificateIdentifier GetKey()
    {
        return inner.GetKey();
    }
}
