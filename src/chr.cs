/// <summary>
/// Marker interface implemented by CloneableParameters; the files call none of its members.
/// </summary>
internal interface chr
{
}
