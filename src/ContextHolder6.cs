/// <summary>
/// Keeps the Context passed in at construction in a read-only field.
/// </summary>
internal sealed class ContextHolder6 : Handle
{
    protected readonly Context Context;

    public ContextHolder6(Context context)
    {
        Context = context;
    }
}
