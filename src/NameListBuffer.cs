/*
 * Holds a list of names, starting empty, and passes its capacity to the base class.
 */
using System.Collections.Generic;

internal sealed class NameListBuffer : CharacteristicInfo
{
    private List<string> names = new List<string>();

    internal NameListBuffer(int capacity) : base(capacity)
    {
    }
}
