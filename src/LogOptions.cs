/// <summary>
/// The logging level a web-API job passes to its progress logger; the virtualized constructor
/// prologues choose it.
/// </summary>
internal enum LogOptions
{
}
