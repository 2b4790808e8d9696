/// <summary>
/// The quality level of a protocol session.
/// </summary>
public enum QualityTier
{
	Standard
}
