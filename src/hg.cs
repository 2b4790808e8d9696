/// <summary>
/// A filter that a web-API client applies to its requests, answers or errors; the virtualized
/// code sets and runs it.
/// </summary>
internal sealed class hg
{
}
