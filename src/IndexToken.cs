/// <summary>
/// An optional unsigned number field of a web-API request; it stays empty until set.
/// </summary>
internal struct IndexToken
{
    private uint? value;

    public void SetValue(uint value)
    {
        this.value = value;
    }
}
