/// <summary>
/// An engine built from a post-quantum parameter set.
/// </summary>
internal abstract class CipherEngine2
{
}
