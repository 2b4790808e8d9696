/// <summary>
/// A group of software components.
/// </summary>
public sealed class ComponentGroup : ShortNamedSpec
{
}
