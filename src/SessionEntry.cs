/// <summary>
/// A cached value of RegistryCache; the files call none of its members.
/// </summary>
internal class SessionEntry
{
}
