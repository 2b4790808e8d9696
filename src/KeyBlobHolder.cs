/// <summary>
/// Holds the key blob of a protocol handler.
/// </summary>
internal sealed class KeyBlobHolder
{
}
