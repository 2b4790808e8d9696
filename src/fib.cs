/// <summary>
/// Base of SourceAdapter.
/// </summary>
internal abstract class fib
{
}
