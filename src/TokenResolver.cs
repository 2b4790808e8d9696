/// <summary>
/// The resolver a BaseCredentialHandler holds.
/// </summary>
internal sealed class TokenResolver
{
}
