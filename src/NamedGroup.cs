/// <summary>
/// A named key-exchange group.
/// </summary>
internal sealed class NamedGroup
{
}
