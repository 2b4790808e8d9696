/// <summary>
/// Release state of a protected string, shared by its releaser: the lock, whether it was released
/// and the sealed copy taken then.
/// </summary>
internal sealed class cpz
{
    public readonly object was = new object();
    public bool wav;
    public byte[] wat;
}
