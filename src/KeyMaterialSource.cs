/// <summary>
/// Turns a raw byte array into a DataSource2 through DefaultProvider.nzk.
/// </summary>
internal sealed class KeyMaterialSource : AdapterBase
{
    private readonly DataSource2 material;

    public KeyMaterialSource(byte[] material)
    {
        this.material = DefaultProvider.nzk(material);
    }
}
