/// <summary>
/// Held or extended by NamedStream2; the files call none of its members.
/// </summary>
internal class StreamOptions
{
}
