/// <summary>
/// Base of KeyedReader.
/// </summary>
internal abstract class fgq
{
}
