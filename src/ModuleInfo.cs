internal sealed class ModuleInfo
{
    private SecureBuffer buffer;
    private NumberWrapper version;
    private IPosition position;
    private bool loaded;
    public ModuleInfo(SecureBuffer buffer)
    {
        // The version is read from the buffer once, at construction, and cast to NumberWrapper.
        this.buffer = buffer; version = (NumberWrapper)buffer.GetVersion();
    }
    public NumberWrapper Version
    {
        get
        {
            return version;
        }
    }
}
