/// <summary>
/// The codec a ParameterSet3 creates (ParameterSet3.CreateCodec).
/// </summary>
internal abstract class ElementCodec
{
}
