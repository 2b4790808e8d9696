/// <summary>
/// Creates a fresh lookup cache and a fresh state object for each new instance.
/// </summary>
internal sealed class StateHolder
{
    private readonly LookupCache cache = new LookupCache();

    private StateData state;

    public StateHolder()
    {
        state = new StateData();
    }
}
