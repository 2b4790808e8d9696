/// <summary>
/// Holds a required BaseWrapper2 with an optional factory and attributes. Version is always the
/// static default NumberWrapper.zuv, and _enabled is always false.
/// </summary>
internal sealed class VersionInfoProvider : AdapterBase
{
    private static readonly NumberWrapper DefaultVersion = NumberWrapper.zuv;
    
    private readonly NumberWrapper _version;
    
    private readonly bool _enabled;
    
    private readonly FilterFactory _factory;
    
    private readonly BaseWrapper2 _wrapper;
    
    private readonly hrp _attributes;
    
    public VersionInfoProvider(FilterFactory factory, BaseWrapper2 wrapper, hrp attributes)
    {
        this._version = DefaultVersion;
        this._enabled = false;
        this._factory = factory;
        // Only the wrapper is required; the factory and attributes may be null.
        this._wrapper = wrapper ?? throw new System.ArgumentNullException(StringTable.vqk(2071145340));
        this._attributes = attributes;
    }
    
    public NumberWrapper Version {
        get {
            return this._version;
        }
    }
}
