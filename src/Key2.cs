/// <summary>
/// Base of the key-exchange sessions.
/// </summary>
internal abstract class Key2
{
}
