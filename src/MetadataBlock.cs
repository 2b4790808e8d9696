/// <summary>
/// The metadata block of a clip image header.
/// </summary>
public sealed class MetadataBlock
{
}
