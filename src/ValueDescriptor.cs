internal sealed partial class ValueDescriptor : AdapterBase
{
    private readonly FlagState flagState;
    private readonly NumberWrapper number;

    public ValueDescriptor(bool flag)
    {
        // Without a number, the descriptor's state follows the flag.
        flagState = flag ? FlagState.pfw : FlagState.pfv;
        number = null;
    }

    public ValueDescriptor(int value)
    {
        // A numeric descriptor always takes state pfw.
        flagState = FlagState.pfw;
        number = NumberWrapper.zvd(value);
    }

    public override string ToString()
    {
        // Only the bool constructor leaves number null, so this branch is the flag-only text.
        if (number == null)
        {
            return StringTable.vqk(2071155332) + this.ohm().ToString() + StringTable.vqk(2071176132);
        }
        return StringTable.vqk(2071155332) + this.ohm().ToString() + StringTable.vqk(2071155366) + number.Value?.ToString();
    }

    /// <summary>
    /// Whether the flag is set.
    /// </summary>
    public bool ohm()
    {
        return flagState != null && flagState.IsTrue();
    }
}
