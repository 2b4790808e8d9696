/// <summary>
/// Creates its own jy state at construction and keeps it.
/// </summary>
internal sealed class StateHolder2
{
    private jy state;

    public StateHolder2()
    {
        state = new jy();
    }
}
