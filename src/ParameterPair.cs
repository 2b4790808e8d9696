using System.Collections.Generic;

internal sealed class ParameterPair : AdapterBase
{
    private readonly ProviderWrapper first;
    private readonly ProviderWrapper second;
    public ParameterPair(ProviderWrapper first, ProviderWrapper second)
    {
        if (first == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2071173684));
        }
        // first is stored before second is checked, but a null second still aborts construction.
        this.first = first;
        if (second == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2071173667));
        }
        this.second = second;
    }
}
