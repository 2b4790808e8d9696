/// <summary>
/// Base of the stateless providers that the algorithm registry files under their identifiers.
/// </summary>
internal abstract class ProviderBase
{
}
