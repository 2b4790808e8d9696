/// <summary>
/// Exposes the default protocol identifier's id as a shared tag, beside a provider wrapped around
/// that identifier.
/// </summary>
internal sealed class ProtocolConstants
{
	public static readonly string ProtocolTag;

	private static readonly ProviderWrapper provider;

	static ProtocolConstants()
	{
		ProtocolTag = ProtocolIdentifiers.Default.GetId();
		provider = new ProviderWrapper(ProtocolIdentifiers.Default);
	}
}
