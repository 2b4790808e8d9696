/// <summary>
/// Base of the Haraka-based sponge functions: the round constants of the 512-bit and 256-bit
/// permutations, one array per round.
/// </summary>
internal abstract class btw
{
    internal ulong[][] slx;

    internal uint[][] sly;
}
