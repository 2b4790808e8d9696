/// <summary>
/// One end of a value range.
/// </summary>
internal sealed class Bound
{
}
