/// <summary>
/// Pairs a wrapped size with a required DataSource2. The size is converted before a null source is
/// rejected.
/// </summary>
internal sealed class Dimension : AdapterBase
{
    private readonly NumberWrapper size;
    private readonly DataSource2 source;

    public Dimension(int size, DataSource2 source)
    {
        this.size = NumberWrapper.zvd(size);
        this.source = source ?? throw new System.ArgumentNullException(StringTable.vqk(2071143592));
    }
}
