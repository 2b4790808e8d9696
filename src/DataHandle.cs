/// <summary>
/// A struct holding one ServiceHandle, fixed when it is constructed.
/// </summary>
internal struct DataHandle
{
    private readonly ServiceHandle handle;

    public DataHandle(ServiceHandle handle)
    {
        this.handle = handle;
    }
}
