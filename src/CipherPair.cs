using System.Collections.Generic;

internal sealed class CipherPair : AdapterBase
{
    private readonly DataSource2 source;
    private readonly NumberWrapper number;
    public CipherPair(byte[] data, int value)
    {
        source = DefaultProvider.Create(data);
        number = NumberWrapper.FromInt32(value);
    }
}
