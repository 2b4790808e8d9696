/// <summary>
/// A base that holds an hfz context, defaulting to a new hgo, along with a current handler and a
/// cursor.
/// </summary>
internal class ContextBase : AddressBase
{
    protected readonly hfz context;
    protected Handler current;
    protected KeyBuffer cursor;

    public ContextBase()
    {
        this.context = new hgo();
    }

    public ContextBase(hfz context)
    {
        this.context = context;
    }
}
