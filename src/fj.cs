/// <summary>
/// The parameters of a KeyedDecoderBase.
/// </summary>
internal sealed class fj
{
}
