/// <summary>
/// Pairs a data source built from bytes with a wrapped integer. A null byte array becomes eight
/// zero bytes.
/// </summary>
internal sealed class CipherParameters : AdapterBase
{
    private readonly DataSource2 source;
    private readonly NumberWrapper number;

    public CipherParameters(byte[] data, int value)
    {
        source = new DefaultProvider(data ?? new byte[8]);
        number = NumberWrapper.FromInt32(value);
    }
}
