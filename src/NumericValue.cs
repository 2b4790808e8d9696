/// <summary>
/// Holds a long behind a read-write Value property, beside a label field.
/// </summary>
internal sealed class NumericValue
{
    private string label;

    private long value;

    public long Value
    {
        get
        {
            return value;
        }
        set
        {
            this.value = value;
        }
    }
}
