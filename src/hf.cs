/// <summary>
/// Held or extended by ResourceRegistry; the files call none of its members.
/// </summary>
internal class hf
{
}
