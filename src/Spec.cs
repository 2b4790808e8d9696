/// <summary>
/// Stores a count and a flag, both fixed when the instance is built.
/// </summary>
internal sealed class Spec
{
    protected readonly int Count;
    protected readonly bool Flag;

    public Spec(int count, bool flag)
    {
        Count = count;
        Flag = flag;
    }
}
