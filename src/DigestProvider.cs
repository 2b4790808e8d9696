/// <summary>
/// The provider a ClientSession or ServerSession holds; the files call none of its members.
/// </summary>
internal class DigestProvider
{
}
