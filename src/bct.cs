/// <summary>
/// Base of SizedBlock.
/// </summary>
internal abstract class bct
{
}
