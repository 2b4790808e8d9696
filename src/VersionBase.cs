/// <summary>
/// Base of the X.509 objects that carry extensions (certificates, revocation lists, attribute
/// certificates).
/// </summary>
internal abstract class VersionBase
{
}
