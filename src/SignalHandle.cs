/// <summary>
/// Names the acquisition list whose values changed.
/// </summary>
public sealed class SignalHandle
{
    public ushort Id;

    internal SignalHandle(ushort id)
    {
        Id = id;
    }
}
