/// <summary>
/// Marks a precomputed helper that converts points of a curve.
/// </summary>
internal interface IConverter
{
}
