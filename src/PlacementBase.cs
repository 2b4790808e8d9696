/// <summary>
/// A mutable holder of an offset and a width, where width starts at -1 until set; anchor has no
/// accessor here.
/// </summary>
internal sealed class PlacementBase
    : DataBlock
{
    protected FingerprintSource offset;
    protected IRecordList anchor;
    protected int width = -1;

    public PlacementBase()
    {
    }

    public FingerprintSource Offset
    {
        get
        {
            return offset;
        }
        set
        {
            offset = value;
        }
    }

    public int Width
    {
        get
        {
            return width;
        }
        set
        {
            width = value;
        }
    }
}
