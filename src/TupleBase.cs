/// <summary>
/// Base of IntTuple6.
/// </summary>
internal abstract class TupleBase
{
}
