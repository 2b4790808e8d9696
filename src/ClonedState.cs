/// <summary>
/// On construction, takes the slx value of another btw instance.
/// </summary>
internal sealed class ClonedState : btw
{
    public ClonedState(btw other)
    {
        slx = other.slx;
    }
}
