/// <summary>
/// Holds one named curve's parameters; the registry keeps one shared instance per curve.
/// </summary>
internal abstract class ProviderBase
{
}
