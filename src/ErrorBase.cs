/// <summary>
/// Base of CodedError.
/// </summary>
internal abstract class ErrorBase
{
}
