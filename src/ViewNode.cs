/// <summary>
/// Base of RangeNode.
/// </summary>
public abstract class ViewNode
{
}
