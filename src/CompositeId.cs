/// <summary>
/// One packed entry of the virtualization runtime's constant table: a signed 32-bit value paired
/// with a small kind number (0 to 12 in the table).
/// </summary>
internal readonly struct CompositeId
{
    public readonly int Value;
    public readonly int Kind;

    public CompositeId(int value, int kind)
    {
        Value = value;
        Kind = kind;
    }
}
