/// <summary>
/// Typed content that can be read: it names its content type.
/// </summary>
internal interface IDefinition
{
}
