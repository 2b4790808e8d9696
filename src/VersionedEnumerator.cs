/// <summary>
/// An enumerator over a cursor whose Version is read live from its version source.
/// </summary>
internal sealed class VersionedEnumerator : EnumeratorBase
{
    private readonly VersionSource _source;

    internal VersionedEnumerator(VersionSource source, Cursor cursor) : base(cursor)
    {
        _source = source;
    }

    public int Version
    {
        get { return _source.Version; }
    }
}
