/// <summary>
/// Held or extended by PropertyBag, QueryBuilder; the files call none of its members.
/// </summary>
internal class PropertyStore2
{
}
