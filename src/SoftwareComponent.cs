/// <summary>
/// A software component (SW-COMPONENT) of a software system.
/// </summary>
public sealed class SoftwareComponent : ShortNamedSpec
{
}
