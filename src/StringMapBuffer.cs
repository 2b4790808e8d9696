/*
 * Holds a string-to-string dictionary, starting empty, with or without a capacity for the base
 * class.
 */
using System.Collections.Generic;

internal sealed class StringMapBuffer : CharacteristicInfo
{
    private readonly Dictionary<string, string> entries = new Dictionary<string, string>();

    internal StringMapBuffer(int capacity) : base(capacity)
    {
    }

    internal StringMapBuffer()
    {
    }
}
