/// <summary>
/// The LZMA range coder's bit encoder: the probability of a 0 bit.
/// </summary>
internal struct efp
{
    private uint probability;
}
