/// <summary>
/// Pairs a required ProviderWrapper with a salt turned into a DataSource2 through
/// DefaultProvider.nzj.
/// </summary>
internal sealed class SaltedSource : AdapterBase
{
    private readonly ProviderWrapper provider;
    private readonly DataSource2 salt;

    public SaltedSource(ProviderWrapper provider, byte[] salt)
    {
        this.provider = provider ?? throw new System.ArgumentNullException(StringTable.vqk(2071143096));
        this.salt = DefaultProvider.nzj(salt);
    }
}
