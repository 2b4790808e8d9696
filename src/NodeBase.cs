/// <summary>
/// Base of the runtime's accessor and value nodes (Accessor, IntValue, Wrapper3).
/// </summary>
internal abstract class NodeBase
{
}
