/// <summary>
/// The value a ValueWrapper3 wraps.
/// </summary>
internal sealed class InnerValue : AdapterBase
{
}
