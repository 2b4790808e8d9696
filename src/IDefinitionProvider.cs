/// <summary>
/// Typed content that can be processed: written out as the content of a signed or enveloped message.
/// </summary>
internal interface IDefinitionProvider
{
}
