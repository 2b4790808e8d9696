/// <summary>
/// A generator of random bytes that a <see cref="KeyBuffer"/> draws from.
/// </summary>
internal interface CounterStreamBase : Org.BouncyCastle.Crypto.Prng.IRandomGenerator
{
}
