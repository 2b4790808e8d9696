/// <summary>
/// An X.509 general name: a CHOICE of name forms told apart by context tag; a directory name
/// (tag 4) is tagged explicitly, the others implicitly.
/// </summary>
internal sealed class FilterFactory : AdapterBase, ICertificateStore
{
    internal const int DirectoryName = 4;

    private readonly int tag;
    private readonly AdapterBase name;

    public FilterFactory(int tag, AdapterBase name)
    {
        this.tag = tag;
        this.name = name ?? throw new System.ArgumentNullException(nameof(name));
    }

    public FilterFactory(AdapterBase directoryName)
        : this(DirectoryName, directoryName)
    {
    }

    public AdapterBase Name => name;

    public int GetTagNumber()
    {
        return tag;
    }

    public override string ToString()
    {
        return tag + ": " + name;
    }

    public override CertificateIdentifier GetKey()
    {
        return new CertificateKeyValue(tag == DirectoryName, tag, name);
    }

    /// <summary>
    /// A general name, or the tagged object it is written as.
    /// </summary>
    public static FilterFactory GetInstance(object obj)
    {
        switch (obj)
        {
            case null:
                return null;
            case FilterFactory name:
                return name;
            case IPosition position when position.GetKey() is CertificateReader tagged:
                return new FilterFactory(tagged.TagNo, tagged.BaseObject);
        }
        throw new System.ArgumentException("illegal object in GetInstance: " + obj.GetType().Name, nameof(obj));
    }
}
