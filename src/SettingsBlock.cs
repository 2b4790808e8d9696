/// <summary>
/// The settings node of a package.
/// </summary>
public sealed class SettingsBlock : DescribedBase
{
}
