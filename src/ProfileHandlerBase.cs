/// <summary>
/// Holds one named parameter profile; the registry keeps one shared instance per profile.
/// </summary>
internal abstract class ProfileHandlerBase
{
}
