/// <summary>
/// The value that SecureRunner's answer carries.
/// </summary>
internal sealed class Payload3
{
}
