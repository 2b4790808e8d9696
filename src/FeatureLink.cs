/// <summary>
/// A reference from a software system to a feature.
/// </summary>
public sealed class FeatureLink : ShortNamedSpec
{
}
