/// <summary>
/// The context a web-API job carries from its constructor to its requests; the virtualized
/// constructor prologues fill it in.
/// </summary>
internal sealed class ContextHolder
{
}
