using System.Collections.Generic;

internal sealed class ContextHolder8 : IStateHolder
{
    private readonly NamedResource resource = new NamedResource();
    public ContextHolder8()
    {
    }
}
