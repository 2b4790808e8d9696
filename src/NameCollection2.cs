/*
 * A CharacteristicInfo created with an id that also keeps its own list of names, which starts
 * empty.
 */
using System.Collections.Generic;

internal sealed class NameCollection2
    : CharacteristicInfo
{
    private List<string> names = new List<string>();

    internal NameCollection2(int id)
        : base(id)
    {
    }
}
