/// <summary>
/// The profile a handshake runs under.
/// </summary>
internal sealed class ProfileData
{
}
