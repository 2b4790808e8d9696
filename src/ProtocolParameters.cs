/// <summary>
/// Holds nine readonly values: version, source, encoded data, provider, a number, a node, a
/// wrapper, a change tracker and extensions. Only the version has a public getter.
/// </summary>
internal sealed class ProtocolParameters : AdapterBase
{
    private readonly NumberWrapper _version;
    private readonly VersionedSourceAdapter _source;
    private readonly EncodedWrapper _encoded;
    private readonly ProviderWrapper _provider;
    private readonly NumberWrapper _number;
    private readonly TwoSourceNode _node;
    private readonly BaseWrapper2 _wrapper;
    private readonly ChangeTracker _tracker;
    private readonly ExtensionTable _extensions;

    public NumberWrapper Version
    {
        get { return _version; }
    }
}
