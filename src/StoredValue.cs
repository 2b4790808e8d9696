/// <summary>
/// Held or extended by IndexedTable; the files call none of its members.
/// </summary>
internal class StoredValue
{
}
