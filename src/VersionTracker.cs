/// <summary>
/// Reports the context's version plus one, so a stored 0 reads as 1; the context is fetched once,
/// at construction. Equality and the hash code both depend only on source.
/// </summary>
internal sealed class VersionTracker : VersionBase
{
    private readonly HeaderSource source;
    private readonly VersionedContext context;

    public VersionTracker(HeaderSource source)
    {
        this.source = source;
        context = source.GetContext();
    }

    public int Version
    {
        get { return context.Version.IntValue() + 1; }
    }

    public override bool Equals(object obj)
    {
        if (obj == (object)this)
        {
            return true;
        }
        VersionTracker other = obj as VersionTracker;
        if (other == null)
        {
            return false;
        }
        return source.Equals(other.source);
    }

    public override int GetHashCode()
    {
        return source.GetHashCode();
    }
}
