/// <summary>
/// Held or extended by PropertyStore; the files call none of its members.
/// </summary>
internal class pd
{
}
