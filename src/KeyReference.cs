/// <summary>
/// Holds either a BaseWrapper2 or a KeyContext2. Every constructor sets exactly one of them and
/// leaves the other null.
/// </summary>
internal sealed class KeyReference : AdapterBase
{
    private readonly BaseWrapper2 wrapper;
    private readonly KeyContext2 context;

    private KeyReference(BaseWrapper2 source, bool tagged)
    {
        // Only the first element of source is read.
        CertificateReader reader = CertificateReader.ayor(source[0]);
        // The reader's tag picks the branch: 0 builds the wrapper, 1 builds the context, and any
        // other value throws ArgumentException.
        if (reader.__n6dafbedd1f5eb91621510b05() == 0)
        {
            this.wrapper = BaseWrapper2.ayjy(reader, true);
            return;
        }
        if (reader.__n6dafbedd1f5eb91621510b05() == 1)
        {
            this.context = KeyContext2.tqy(reader, true);
            return;
        }
        throw new System.ArgumentException(StringTable.vqk(2071187899), StringTable.vqk(2071187886));
    }

    public KeyReference(BaseWrapper2 wrapper)
    {
        this.wrapper = wrapper ?? throw new System.ArgumentNullException(StringTable.vqk(2071187877));
    }

    public KeyReference(KeyContext2 context)
    {
        this.context = context ?? throw new System.ArgumentNullException(StringTable.vqk(2071187792));
    }
}
