/// <summary>
/// Holds a module's content, node, revision, flags and attributes in readonly fields set in the
/// constructor, and exposes only the version. Version is always NumberWrapper.zuw, whatever the
/// arguments.
/// </summary>
internal sealed class ModuleDescriptor : AdapterBase
{
    private readonly NumberWrapper _version;
    private readonly acp _content;
    private readonly DataNode _node;
    private readonly NumberWrapper _revision;
    private readonly FlagState _flags;
    private readonly hrp _attributes;
    
    public ModuleDescriptor(acp content, DataNode node, NumberWrapper revision, FlagState flags, hrp attributes)
    {
        this._version = NumberWrapper.zuw;
        // Content is the only required argument; node, revision and attributes may be null.
        if (content == null)
            throw new System.ArgumentNullException(StringTable.vqk(2071165353));
        this._content = content;
        this._node = node;
        this._revision = revision;
        // A null flags argument is replaced by FlagState.pfv, so _flags is never null.
        if (flags == null)
            flags = FlagState.pfv;
        this._flags = flags;
        this._attributes = attributes;
    }
    
    public NumberWrapper Version {
        get {
            return this._version;
        }
    }
}
