using System.Collections.Generic;

internal sealed class TaggedWrapper2 : AdapterBase, ICertificateStore
{
    private readonly int tag;
    private readonly AdapterBase inner;
    private TaggedWrapper2(AdapterBase inner, int tag)
    {
        this.tag = tag;
        // A null inner throws, so Type always describes an existing wrapped value.
        this.inner = inner ?? throw new System.ArgumentNullException(StringTable.Get(2071173295));
    }
    public int Type
    {
        get
        {
            return tag;
        }
    }
}
