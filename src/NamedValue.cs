/// <summary>
/// Holds a name field and a long exposed read-write as Value.
/// </summary>
internal sealed class NamedValue
{
    private string name;
    private long value;

    public long Value
    {
        get { return value; }
        set { this.value = value; }
    }
}
