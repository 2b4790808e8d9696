/// <summary>
/// Base of LoggingComponent.
/// </summary>
internal abstract class TextTokenizerBase
{
}
