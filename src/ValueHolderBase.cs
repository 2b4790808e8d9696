/// <summary>
/// Base of DefaultHolder.
/// </summary>
internal abstract class ValueHolderBase
{
}
