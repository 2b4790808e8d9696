/*
 * Holds one NumberWrapper and rejects null at construction with an ArgumentNullException.
 */
using System;

internal sealed class ConfigHolder : AdapterBase
{
    private readonly NumberWrapper number;

    public ConfigHolder(NumberWrapper number)
    {
        this.number = number ?? throw new ArgumentNullException(StringTable.Get(2071115220));
    }
}
