internal class DataNode
{
}
