/// <summary>
/// The configuration a Coordinator holds.
/// </summary>
internal sealed class ConfigStore
{
}
