/// <summary>
/// Marker of everything a cipher, digest or generator can be configured with: keys, IVs,
/// parameter sets.
/// </summary>
internal interface KeyInfo
{
}
