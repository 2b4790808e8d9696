/// <summary>
/// The key (identifier) description of a parameter item.
/// </summary>
internal sealed class KeyDescriptor
{
}
