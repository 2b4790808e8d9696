/// <summary>
/// Passes the key and the fixed value 320 to KeyBase and keeps the djv state it is given.
/// </summary>
internal sealed class BlockHandler : KeyBase
{
    private djv state;

    public BlockHandler(KeyBuffer key, djv state)
        : base(key, 320)
    {
        this.state = state;
    }
}
