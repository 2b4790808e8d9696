/// <summary>
/// Pairs a value with the provider it belongs to. The single-argument constructor leaves the
/// provider null.
/// </summary>
internal sealed class KeyedValue2
{
    private readonly ProviderWrapper provider;
    private readonly object value;
    public KeyedValue2(object value) { this.provider = null; this.value = value; }
    public KeyedValue2(ProviderWrapper provider, byte[] value) { this.provider = provider; this.value = value; }
    public KeyedValue2(ProviderWrapper provider, object value) { this.provider = provider; this.value = value; }
}
