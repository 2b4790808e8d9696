/// <summary>
/// Holds two Tune values, stored exactly as the constructor receives them.
/// </summary>
public sealed class OperandPair
{
    private Tune first;
    private Tune second;

    public OperandPair(Tune first, Tune second)
    {
        this.first = first;
        this.second = second;
    }
}
