/// <summary>
/// Held or extended by StreamSession; the files call none of its members.
/// </summary>
internal class qy
{
}
