/// <summary>
/// One entry of a descriptor.
/// </summary>
internal sealed class DescriptorEntry
{
}
