/// <summary>
/// Marker of everything a cipher, digest or generator can be configured with: keys, IVs,
/// parameter sets. It is the package's marker of cipher parameters, so the package's engines take it.
/// </summary>
internal interface KeyInfo : Org.BouncyCastle.Crypto.ICipherParameters
{
}
