internal class NodeCollection
{
}
