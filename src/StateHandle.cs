/// <summary>
/// Held or extended by SnapshotKey; the files call none of its members.
/// </summary>
internal class StateHandle
{
}
