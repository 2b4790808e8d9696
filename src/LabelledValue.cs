/// <summary>
/// Label built from another label's string; ToString prefixes the label with fixed text from
/// StringTable.
/// </summary>
internal sealed class LabelledValue : LabelBase
{
    public LabelledValue(LabelBase text)
        : base(text.GetString())
    {
    }

    public override string ToString()
    {
        return StringTable.Get(2071146173) + GetLabel();
    }
}
