/// <summary>
/// Base of NameConstants.
/// </summary>
internal abstract class NamedDefinitionBase
{
}
