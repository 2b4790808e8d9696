/// <summary>
/// Transforms points of a curve.
/// </summary>
internal interface ITransformer
{
}
