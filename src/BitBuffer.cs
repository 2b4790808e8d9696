/// <summary>
/// The bits that a key-exchange session has gathered.
/// </summary>
internal sealed class BitBuffer
{
}
