/// <summary>
/// A Constants subclass that adds one static field, BitSize, fixed at 32.
/// </summary>
internal sealed class BitConstants : Constants
{
    public static readonly int BitSize = 32;
}
