/// <summary>
/// A named counter whose Value property reads and writes one long directly.
/// </summary>
internal sealed class Counter3
{
    private string name;
    private long value;

    public long Value
    {
        get
        {
            return this.value;
        }
        set
        {
            this.value = value;
        }
    }
}
