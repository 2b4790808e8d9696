/// <summary>
/// Exposes the version of the held VersionedReader, reading it through on every access.
/// </summary>
internal sealed class VersionedReaderAdapter : AdapterBase
{
    private readonly VersionedReader reader;
    private readonly ProviderWrapper provider;
    private readonly ChangeTracker tracker;

    public int Version
    {
        get { return reader.Version; }
    }
}
